// Stand-in for Java's core classes (Java.Lang): the system clock and the Java string type.
using System;

namespace Java.Lang
{
    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public class String : JavaString
    {
        public String(string value) : base(value) { }
    }

    public class IllegalArgumentException : RuntimeException { public IllegalArgumentException(string message) : base(message) { } }
}
