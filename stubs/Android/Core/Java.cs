// Stand-in for the Java bridge base types (Java.Lang.Object, Java.Lang.Exception): plain .NET objects.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public virtual void Dispose() { }
        public T JavaCast<T>() where T : class => this as T;
        public static implicit operator Object(string s) => new JavaString(s);
        public static implicit operator Object(int i) => new Integer(i);
        public static explicit operator string(Object o) => o?.ToString();
        public static explicit operator int(Object o) => ((Integer)o).IntValue();
    }

    public class JavaString : Object
    {
        readonly string _value;
        public JavaString(string value) { _value = value; }
        public override string ToString() => _value;
        public override bool Equals(object obj) => obj is JavaString s && s._value == _value;
        public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    }

    public class Integer : Object
    {
        readonly int _value;
        public Integer(int value) { _value = value; }
        public int IntValue() => _value;
        public override string ToString() => _value.ToString();
        public override bool Equals(object obj) => obj is Integer i && i._value == _value;
        public override int GetHashCode() => _value;
    }

    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    /// <summary>
    /// Throwable derives from Exception here, the reverse of Xamarin.Android, so catching Throwable
    /// misses a plain Java.Lang.Exception.
    /// </summary>
    public class Throwable : Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
    }
}
