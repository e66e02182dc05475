// Stand-in for Android's message handler (Android.OS) and unit types (Android.Util, Android.Runtime attributes): work comes back to the device's UI thread.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
    public class Message : Java.Lang.Object
    {
        public int What { get; set; }
    }

    public class Handler : Java.Lang.Object
    {
        readonly List<Message> _queued = new List<Message>();
        readonly SynchronizationContext _ui = Host.UiContext; // the device it was made on
        int _removals; // what was posted before a RemoveCallbacksAndMessages(null) does not run

        // Queued to the UI thread's message loop, never run in the caller's frame.
        public bool Post(Action action)
        {
            var ui = _ui;
            int removals = _removals;
            Action run = () => { if (removals == _removals) action(); };
            if (ui != null) ui.Post(_ => run(), null); else ThreadPool.QueueUserWorkItem(_ => run());
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Timer timer = null;
            int removals = _removals;
            timer = new Timer(_ => { timer.Dispose(); if (removals == _removals) Post(action); }, null, Timeout.Infinite, Timeout.Infinite);
            timer.Change(Math.Max(0, delayMillis), Timeout.Infinite);
            return true;
        }

        // Messages: delivered to HandleMessage after their delay unless removed first.
        public Message ObtainMessage(int what) => new Message { What = what };
        public bool SendEmptyMessage(int what) => SendMessageDelayed(ObtainMessage(what), 0);
        public bool SendMessageDelayed(Message msg, long delayMillis)
        {
            lock (_queued) _queued.Add(msg);
            return PostDelayed(() => { bool due; lock (_queued) due = _queued.Remove(msg); if (due) HandleMessage(msg); }, delayMillis);
        }
        public void RemoveMessages(int what) { lock (_queued) _queued.RemoveAll(m => m.What == what); }
        // Posts here carry no token, so only a null token (all of them) removes any.
        public void RemoveCallbacksAndMessages(Java.Lang.Object token)
        {
            if (token != null) return;
            Interlocked.Increment(ref _removals);
            lock (_queued) _queued.Clear();
        }
        public virtual void HandleMessage(Message msg) { }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }
}

namespace Android.Runtime
{
    // Marks a parameter whose enum type the binding generated from int constants.
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute { }
}
