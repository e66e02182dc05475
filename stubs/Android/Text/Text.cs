// Stand-in for Android's text helpers (Android.Text): the text-change event args and TextUtils; plain values.
using System;

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public string Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(string editable) { Editable = editable; }
        public string Editable { get; }
    }

    public static partial class TextUtils
    {
        public enum TruncateAt { None = -1, Start = 0, Middle = 1, End = 2, Marquee = 3 }
        public static bool IsEmpty(string text) => string.IsNullOrEmpty(text);
    }
}

// Namespaces the code imports without calling anything in them: one real type each, so the namespace exists.
namespace Android.Text.Method { public class LinkMovementMethod : Java.Lang.Object { } }
namespace Android.Text.Style { public class UnderlineSpan : Java.Lang.Object { } }
namespace Android.Text.Util { public static class Linkify { } }
