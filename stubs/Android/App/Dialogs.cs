// Stand-in for Android's dialogs (Android.App): a shown dialog is kept in Host.Windows for the device to print; buttons run their handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        IDialogInterfaceOnCancelListener _onCancel;
        public Dialog(Context context) { Context = context; }
        public Context Context { get; }
        public string Title { get; private set; }
        public View ContentView { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool CanceledOnTouchOutside { get; private set; } = true;
        public bool IsShowing => Host.Windows.Contains(this);

        public virtual void SetTitle(string title) => Title = title;
        public void SetContentView(int layoutResId) => ContentView = LayoutInflater.From(Context).Inflate(layoutResId, null);
        public void SetContentView(View view) => ContentView = view;
        public void SetCancelable(bool cancelable) => Cancelable = cancelable;
        public void SetCanceledOnTouchOutside(bool cancel) => CanceledOnTouchOutside = cancel;
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _onCancel = listener;

        public virtual void Show() { if (!IsShowing) Host.Windows.Add(this); }
        public virtual void Dismiss() => Host.Windows.Remove(this);

        public virtual void Cancel()
        {
            // This stub runs the cancel listener at once, and only while the dialog is showing.
            // Android posts it as a message that runs later, and sends it even for a dialog that
            // was never shown.
            if (!IsShowing) return;
            _onCancel?.OnCancel(this);
            Dismiss();
        }

        // The Back key while the dialog is on top: a cancelable dialog is cancelled.
        public virtual void OnBackPressed() { if (Cancelable) Cancel(); }
    }

    public class AlertDialog : Dialog
    {
        readonly Dictionary<DialogButtonType, Tuple<string, EventHandler<DialogClickEventArgs>>> _buttons = new Dictionary<DialogButtonType, Tuple<string, EventHandler<DialogClickEventArgs>>>();
        public AlertDialog(Context context) : base(context) { }
        public string Message { get; private set; }
        public IEnumerable<string> ButtonTexts => new[] { DialogButtonType.Positive, DialogButtonType.Neutral, DialogButtonType.Negative }.Where(_buttons.ContainsKey).Select(b => _buttons[b].Item1);

        public virtual void SetMessage(string message) => Message = message;
        public void SetView(View view) => SetContentView(view);
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => _buttons[(DialogButtonType)whichButton] = Tuple.Create(text, handler);

        // The device's tap on the button showing this text: runs its handler and closes the dialog.
        public bool Choose(string text)
        {
            var b = _buttons.FirstOrDefault(kv => kv.Value.Item1 == text);
            if (b.Value == null) return false;
            b.Value.Item2?.Invoke(this, new DialogClickEventArgs((int)b.Key));
            Dismiss();
            return true;
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            readonly List<Action<AlertDialog>> _steps = new List<Action<AlertDialog>>();
            public Builder(Context context) { _context = context; }
            Builder Step(Action<AlertDialog> step) { _steps.Add(step); return this; }
            public Builder SetTitle(string title) => Step(d => d.SetTitle(title));
            public Builder SetMessage(string message) => Step(d => d.SetMessage(message));
            public Builder SetView(View view) => Step(d => d.SetView(view));
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Positive, text, handler));
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Negative, text, handler));
            public AlertDialog Create() { var d = new AlertDialog(_context); foreach (var s in _steps) s(d); return d; }
            public AlertDialog Show() { var d = Create(); d.Show(); return d; }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public static ProgressDialog Show(Context context, string title, string message)
        {
            var d = new ProgressDialog(context);
            d.SetTitle(title);
            d.SetMessage(message);
            d.SetCancelable(false);
            d.Show();
            return d;
        }
    }
}

namespace Android.Content
{
    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnCancelListener { void OnCancel(IDialogInterface dialog); }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}
