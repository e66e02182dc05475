// Stand-in for Android's text and image widgets (Android.Widget): plain state and events, no drawing.
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public partial class TextView : View
    {
        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        public TextView(Context context) : base(context) { }
        /// <summary>
        /// The attribute set is ignored in this stub, unlike Android, which applies the layout's
        /// XML attributes to the view.
        /// </summary>
        public TextView(Context context, IAttributeSet attrs) : base(context) { }

        string _text = "";
        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
        public event EventHandler<Android.Text.AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public string Text
        {
            get => _text;
            set
            {
                var old = _text; _text = value ?? "";
                // Setting the same text again raises no events here, unlike Android, whose setText
                // notifies its text watchers even then.
                if (old == _text) return;
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(_text, 0, old.Length, _text.Length));
                AfterTextChanged?.Invoke(this, new Android.Text.AfterTextChangedEventArgs(_text));
            }
        }
        public void SetText(string text, BufferType type) => Text = text;
        public void SetText(int resId) => Text = Context.GetString(resId);
        public string Hint { get; set; }
        public Color TextColor { get; private set; } = Color.Black;
        public void SetTextColor(Color color) => TextColor = color;
        public void SetTextColor(Android.Content.Res.ColorStateList colors) => TextColor = colors.DefaultColor;
        // The error message shown by the field (null: none).
        public string Error { get; set; }
        public Typeface Typeface { get; set; }
        public TypefaceStyle TypefaceStyle { get; private set; }
        public void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf; TypefaceStyle = style; }
        // Text size in scaled pixels, as Android's TextSize setter takes it.
        public float TextSize { get; set; } = 14;
        /// <summary>
        /// The unit is ignored and the size is stored as given, unlike Android, which converts the
        /// size by its unit.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Left;
        public int Lines { get; private set; }
        public bool SingleLine { get; private set; }
        public void SetLines(int lines) => Lines = lines;
        public void SetSingleLine(bool singleLine) => SingleLine = singleLine;
        public Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }
        public PaintFlags PaintFlags { get; set; }
        /// <summary>
        /// This stub sets the layout width, unlike Android, whose setWidth fixes the view's minimum
        /// and maximum width and leaves the layout parameters alone.
        /// </summary>
        public void SetWidth(int pixels) => LayoutParameters = new ViewGroup.LayoutParams(pixels, LayoutParameters?.Height ?? ViewGroup.LayoutParams.WrapContent);

        // The device's `ime` command: raises EditorAction; true when a handler took it.
        public bool OnEditorAction(ImeAction action)
        {
            if (EditorAction == null) return false;
            var a = new EditorActionEventArgs(true, action, null); EditorAction(this, a); return a.Handled;
        }
        public override string ToString() => Text;
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; }
        public EditText(Context context, IAttributeSet attrs) : this(context) { }
    }

    public partial class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = Focusable = true; }
        public Button(Context context, IAttributeSet attrs) : this(context) { }
    }

    public partial class CompoundButton : Button
    {
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context) { }
        bool _checked;
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public bool Checked
        {
            get => _checked;
            set { if (_checked == value) return; _checked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
        /// <summary>
        /// PerformClick below gives false and leaves a disabled button unchanged, and gives true
        /// for an enabled one whether or not a click handler ran, unlike Android, whose
        /// performClick ignores Enabled and returns whether a listener was called.
        /// </summary>
        public void Toggle() => Checked = !Checked;
        // A tap toggles the button, then raises Click.
        public override bool PerformClick() { if (!Enabled) return false; Toggle(); base.PerformClick(); return true; }
    }

    public partial class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context) { }
    }

    public partial class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context) { }
        // A radio button is only checked by a tap, never unchecked by one.
        public override bool PerformClick() { if (!Enabled) return false; Checked = true; if (HasClickHandler) base.PerformClick(); return true; }
    }

    // Shows TextOn or TextOff as it is checked or not.
    public partial class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { Text = TextOff; CheckedChange += (s, e) => Text = e.IsChecked ? TextOn : TextOff; }
        public ToggleButton(Context context, IAttributeSet attrs) : this(context) { }
        public string TextOn { get; set; } = "ON";
        public string TextOff { get; set; } = "OFF";
    }

    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context) { }
        // The image: the last of resource id, bitmap, uri or drawable that was set.
        public int ImageResource { get; private set; }
        public Bitmap ImageBitmap { get; private set; }
        public Android.Net.Uri ImageUri { get; private set; }
        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }
        public void SetImageResource(int resId) { Clear(); ImageResource = resId; }
        public void SetImageBitmap(Bitmap bm) { Clear(); ImageBitmap = bm; }
        void Clear() { ImageResource = 0; ImageBitmap = null; ImageUri = null; Drawable = null; }
    }

    public partial class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = Focusable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : this(context) { }
    }
}
