// Stand-in for Java's runtime exceptions that the graphics and media stand-ins throw (Java.Lang.RuntimeException, IllegalStateException).
namespace Java.Lang
{
    public class RuntimeException : Exception { public RuntimeException(string message) : base(message) { } }
    public class IllegalStateException : RuntimeException { public IllegalStateException(string message) : base(message) { } }
}
