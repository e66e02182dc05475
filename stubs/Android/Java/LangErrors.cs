// Stand-in for Java's runtime exceptions that the stand-ins throw (Java.Lang.RuntimeException, IllegalStateException) and for the window manager's refusal of a window without a token.
namespace Java.Lang
{
    public class RuntimeException : Exception { public RuntimeException(string message) : base(message) { } }
    public class IllegalStateException : RuntimeException { public IllegalStateException(string message) : base(message) { } }
}

namespace Android.Views
{
    public class WindowManagerBadTokenException : Java.Lang.RuntimeException { public WindowManagerBadTokenException(string message) : base(message) { } }
}
