// The text device: stands in for an Android phone. It installs the app in a data folder, runs one UI thread,
// starts the launcher activity, takes typed commands and prints the screen as text.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;

namespace Device
{
    public class Device
    {
        readonly UiThread _ui = new UiThread();
        readonly List<View> _numbered = new List<View>();
        readonly Assembly _app = typeof(OnlineCourses.Resource).Assembly;
        readonly string _label;

        // label: the app of the family whose part the device takes (installed under that label in place of the manifest's).
        public Device(string dataDir, string model = null, string label = null)
        {
            Host.Stack.Clear(); Host.Windows.Clear(); Host.Shown.Clear(); Host.ExternalIntents.Clear(); Host.Notifications.Clear(); PlayingMedia.Clear();
            // Every device starts at 1080 by 1920 pixels and density 3, whatever model is given;
            // only the screen command changes these later.
            Host.IsConnected = true; Host.WidthPixels = 1080; Host.HeightPixels = 1920; Host.Density = 3; // a fresh phone
            Host.DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(Path.Combine(Host.DataDir, "Documents"));
            // The phone trusts the certificates its user installed: the user's Root store, where the web stand-in keeps its
            // authority. .NET places that store under HOME once, at its first use, so it is opened before HOME moves.
            using (var trusted = new X509Store(StoreName.Root, StoreLocation.CurrentUser)) trusted.Open(OpenFlags.ReadOnly);
            // On Android the app's Personal folder is its files folder: here HOME/Documents under the data folder.
            Environment.SetEnvironmentVariable("HOME", Host.DataDir);
            // The phone's HTTP proxy is the web stand-in (stubs/Web on localhost:8080): an outside address is answered there.
            Environment.SetEnvironmentVariable("http_proxy", "http://localhost:8080");
            Environment.SetEnvironmentVariable("https_proxy", "http://localhost:8080");
            Host.ResourcesDir = AppContext.BaseDirectory;
            Host.ResourceType = typeof(OnlineCourses.Resource);
            Host.AppAssembly = _app;
            Host.Model = model ?? "Device";
            var manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            Host.PackageName = (string)manifest.Attribute("package");
            Host.AppLabel = (_label = label) ?? (string)manifest.Element("application")?.Attribute(android + "label");
            _ = typeof(Android.Gms.Ads.AdView).Assembly;
            Host.UiContext = _ui;
        }

        public Activity Top => Host.Top;

        // The activity that gets keys: the current tab's activity on a tab screen (the options menu is the top-level activity's).
        Activity Focused => Host.Top is ActivityGroup g && g.CurrentActivity != null ? g.CurrentActivity : Host.Top;

        public string Start()
        {
            Do(() =>
            {
                ResourceIdManager.UpdateIdValues();
                var launcher = _app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                Host.StartActivity(null, new Intent(Application.Context, launcher).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher));
                if (_label != null) Common.Library.AppSettings.AppName = _label; // as the app of that label sets it in its own start
            });
            return Screen();
        }

        // The phone is switched off: the app's process ends, and with it the download timers SplashActivity armed.
        public void Stop()
        {
            Common.Library.Constants.Timer?.Stop();
            Common.Library.Constants.Timernew?.Stop();
            _ui.Stop();
        }

        // Runs one command, waits until the UI is idle and returns the screen.
        public string Run(string line)
        {
            var words = Split(line);
            if (words.Count == 0) return Screen();
            string error = null;
            switch (words[0])
            {
                case "wait": Thread.Sleep((int)(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) * 1000)); break;
                case "net": Host.IsConnected = words[1] == "on"; break;
                case "screen":
                    Host.WidthPixels = int.Parse(words[1]); Host.HeightPixels = int.Parse(words[2]);
                    Host.Density = float.Parse(words[3], System.Globalization.CultureInfo.InvariantCulture);
                    break;
                default: Do(() => error = Execute(words)); break;
            }
            var screen = Screen();
            return error == null ? screen : "error: " + error + "\n" + screen;
        }

        void Do(Action action)
        {
            _ui.Send(_ => action(), null);
            _ui.WaitIdle();
        }

        string Execute(List<string> w)
        {
            string Arg(int i) => i < w.Count ? w[i] : throw new ArgumentException("missing argument");
            switch (w[0])
            {
                case "tap":
                    {
                        var v = Find(Arg(1));
                        if (v == null) return "no view " + w[1];
                        if (!v.PerformClick() && !(v.Parent is TabWidget)) return "nothing happens on " + w[1];
                        return null;
                    }
                case "type":
                    {
                        if (!(Find(Arg(1)) is TextView t)) return "no text field " + w[1];
                        t.RequestFocus();
                        // The whole text is set in one step, so a TextChanged handler runs once
                        // with the full text, unlike typing on a phone, where each key changes the
                        // text.
                        t.Text = string.Join(" ", w.Skip(2));
                        return null;
                    }
                case "ime":
                    {
                        if (!(Find(Arg(1)) is TextView t)) return "no text field " + w[1];
                        t.OnEditorAction((ImeAction)Enum.Parse(typeof(ImeAction), Arg(2), true));
                        return null;
                    }
                case "item":
                case "hold":
                    {
                        if (!(Find(Arg(1)) is AdapterView list)) return "no list " + w[1];
                        int n = int.Parse(Arg(2));
                        if (n < 0 || n >= list.Count) return "no row " + n;
                        if (w[0] == "item")
                        {
                            // A list that is not an AbsListView, such as a spinner, only has the
                            // row selected, without the dropdown that a tap opens on a phone.
                            if (list is AbsListView) list.PerformItemClick(n); else list.SetSelection(n);
                        }
                        else if (!list.PerformItemLongClick(n) && list.Context is Activity owner && owner.IsRegisteredForContextMenu(list))
                            owner.ShowContextMenu(list, list.ContextMenuInfoFor(n));
                        return null;
                    }
                case "menu": Host.Top?.OpenOptionsMenu(); return null;
                case "choose": return Choose(Arg(1));
                case "tab":
                    {
                        var host = Host.Top?.ContentRoot.Walk().OfType<TabHost>().FirstOrDefault();
                        if (host == null) return "no tabs";
                        host.CurrentTab = int.Parse(Arg(1));
                        return null;
                    }
                case "back":
                    {
                        var window = Windows().LastOrDefault();
                        if (window is Dialog d) d.OnBackPressed();
                        else if (window is PopupWindow p) p.Dismiss();
                        else if (window != null) Host.Windows.Remove(window);
                        else Key(Keycode.Back);
                        return null;
                    }
                case "key": Key((Keycode)Enum.Parse(typeof(Keycode), Arg(1), true)); return null;
                case "swipe":
                    {
                        // A swipe to the left brings the next screen of a pager, to the right the previous one.
                        if (!(Find(Arg(1)) is Cheesebaron.HorizontalPager.HorizontalPager pager)) return "no pager " + w[1];
                        pager.SetCurrentScreen(pager.CurrentScreen + (Arg(2) == "left" ? 1 : -1), true);
                        return null;
                    }
                case "notification":
                    {
                        var n = Host.Notifications.LastOrDefault();
                        if (n == null) return "no notification";
                        Host.Notifications.Remove(n);
                        n.ContentIntent?.Send();
                        return null;
                    }
                case "ended": PlayingMedia.EndAll(); return null;
                case "launch":
                    {
                        var type = AppTypes().FirstOrDefault(t => t.Name == Arg(1) && typeof(Activity).IsAssignableFrom(t));
                        if (type == null) return "no activity " + w[1];
                        var intent = new Intent(Application.Context, type);
                        foreach (var kv in w.Skip(2).Select(a => a.Split(new[] { '=' }, 2))) intent.PutExtra(kv[0], kv.Length > 1 ? kv[1] : "");
                        Host.StartActivity(null, intent);
                        return null;
                    }
                case "scroll":
                    {
                        if (!(Find(Arg(1)) is AbsListView list)) return "no list " + w[1];
                        list.ScrollTo(int.Parse(Arg(2)));
                        return null;
                    }
                default: return "unknown command " + w[0];
            }
        }

        IEnumerable<Type> AppTypes() => AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => a == _app || a.GetName().Name == "OnlineVideos.Control").SelectMany(a => a.GetTypes());

        void Key(Keycode code)
        {
            var target = Focused;
            if (target == null) return;
            var field = Roots().SelectMany(Shown).FirstOrDefault(v => v.IsFocused); // the focused field hears a key first
            // Each key goes as a Down and then an Up event, each offered to the focused field
            // first and to the focused activity only when the field returns false.
            foreach (var action in new[] { KeyEventActions.Down, KeyEventActions.Up })
                if (field == null || !field.DispatchKeyEvent(new KeyEvent(action, code))) target.DispatchKeyEvent(new KeyEvent(action, code));
        }

        string Choose(string text)
        {
            foreach (var window in Enumerable.Reverse(Windows()))
            {
                if (window is MenuWindow m)
                {
                    var item = m.Menu.Items.FirstOrDefault(i => i.TitleFormatted == text && i.IsVisible);
                    if (item != null) { m.Choose(item); return null; }
                }
                else if (window is AlertDialog d && d.Choose(text)) return null;
            }
            return "nothing to choose called " + text;
        }

        // The windows on screen: menus, and the dialogs and popups of the top activity (or of its tabs).
        static List<object> Windows() => Host.Windows.Where(w =>
        {
            var owner = (w as Dialog)?.Context ?? (w as PopupWindow)?.ContentView?.Context;
            return !(owner is Activity a) || (a.Parent ?? a) == Host.Top;
        }).ToList();

        // The views on screen, topmost first: open windows, then the activity's title and content.
        IEnumerable<View> Roots()
        {
            foreach (var window in Enumerable.Reverse(Windows()))
            {
                if (window is Dialog d && d.ContentView != null) yield return d.ContentView;
                if (window is PopupWindow p && p.ContentView != null) yield return p.ContentView;
            }
            if (Host.Top == null) yield break;
            if (Host.Top.Window.TitleView != null) yield return Host.Top.Window.TitleView;
            yield return Host.Top.ContentRoot;
        }

        static IEnumerable<View> Shown(View v)
        {
            if (v.Visibility == ViewStates.Gone) yield break;
            yield return v;
            if (v is ViewGroup g && !(v is AdapterView))
                foreach (var c in g.Children) foreach (var s in Shown(c)) yield return s;
        }

        View Find(string name)
        {
            if (int.TryParse(name, out int n)) return n >= 1 && n <= _numbered.Count ? _numbered[n - 1] : null;
            var views = Roots().SelectMany(Shown).Concat(_numbered).ToList();
            if (name.StartsWith("\"")) return views.FirstOrDefault(v => v is TextView t && t.Text == name.Trim('"'));
            return views.FirstOrDefault(v => IdName(v.Id) == name);
        }

        static string IdName(int id)
        {
            if (id <= 0) return null;
            var n = Host.ResourceName(id);
            if (n != null && n.Item1 == "Id") return n.Item2;
            return typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id)?.Name;
        }

        static string ResName(int id) => id == 0 ? null : Host.ResourceName(id)?.Item2 ?? id.ToString();

        static string Hex(Android.Graphics.Color c) => "#" + ((uint)c.ToArgb()).ToString("X8");

        static string Describe(View v)
        {
            var s = new StringBuilder(v.GetType().Name);
            var id = IdName(v.Id);
            if (id != null) s.Append(" #").Append(id);
            switch (v)
            {
                case EditText e: s.Append(" [").Append(e.Text).Append(']'); if (string.IsNullOrEmpty(e.Text) && e.Hint != null) s.Append(" hint \"").Append(e.Hint).Append('"'); break;
                case CompoundButton c: s.Append(c.Checked ? " [x]" : " [ ]"); if (c.Text != "") s.Append(" \"").Append(c.Text).Append('"'); break;
                case TextView t:
                    if (t.Text != "") s.Append(" \"").Append(t.Text).Append('"');
                    if (t.TextColor != Android.Graphics.Color.Black) s.Append(" fg=").Append(Hex(t.TextColor));
                    break;
                case ImageView i:
                    var image = i.ImageResource != 0 ? ResName(i.ImageResource) : i.ImageUri?.ToString() ?? (i.ImageBitmap != null ? "bitmap" : null);
                    if (image != null) s.Append(" image=").Append(image);
                    break;
                case RatingBar r: s.Append(" rating=").Append(r.Rating); break;
                case ProgressBar p: s.Append(" progress=").Append(p.Progress); break;
                case WebView w: s.Append(" url=").Append(w.Url); break;
                case Cheesebaron.HorizontalPager.HorizontalPager h: s.Append(" screen ").Append(h.CurrentScreen + 1).Append('/').Append(h.ChildCount); break;
            }
            if (v is TextView { Error: not null } field) s.Append(" error \"").Append(field.Error).Append('"');
            if (v.BackgroundColor.HasValue) s.Append(" bg=").Append(Hex(v.BackgroundColor.Value));
            if (v.Visibility == ViewStates.Invisible) s.Append(" (invisible)");
            if (!v.Enabled) s.Append(" (disabled)");
            return s.ToString();
        }

        static string RowText(View row) => string.Join(" | ", Shown(row).Select(v => v is TextView t ? t.Text : v is RatingBar r ? "rating " + r.Rating : null)
            .Where(t => !string.IsNullOrEmpty(t)));

        void Print(StringBuilder s, View root, int depth)
        {
            if (root.Visibility == ViewStates.Gone) return;
            _numbered.Add(root);
            s.Append(_numbered.Count.ToString().PadLeft(3)).Append(' ').Append(new string(' ', depth * 2)).AppendLine(Describe(root));
            if (root is AdapterView list)
            {
                int count = list.Count;
                for (int i = 0; i < count; i++)
                {
                    View row;
                    try { row = list.GetRowView(i); }
                    catch (Exception e)
                    {
                        // On a phone an adapter's exception ends the app: a crash, as any other on the UI thread.
                        _ui.Crash(e);
                        // Unlike the phone, the device goes on: the row shows the exception in
                        // place of its text, and later rows still print.
                        s.Append(new string(' ', depth * 2 + 6)).AppendLine($"row {i}: ({e.GetType().Name}: {e.Message})"); continue;
                    }
                    s.Append(new string(' ', depth * 2 + 6)).AppendLine($"row {i}: {(row == null ? "" : RowText(row))}");
                    // A row's views are numbered too, so `tap N` reaches them (e.g. option buttons) and their state shows.
                    if (row is ViewGroup rg) foreach (var c in rg.Children) Print(s, c, depth + 4);
                }
                if (list.SelectedItemPosition >= 0 && !(list is AbsListView)) s.Append(new string(' ', depth * 2 + 6)).AppendLine("selected: " + list.SelectedItemPosition);
            }
            else if (root is Cheesebaron.HorizontalPager.HorizontalPager pager)
            {
                if (pager.ChildCount > 0) Print(s, pager.GetChildAt(pager.CurrentScreen), depth + 1); // only the screen shown
            }
            else if (root is ViewGroup g)
                foreach (var c in g.Children) Print(s, c, depth + 1);
        }

        // The screen as text: top activity and title, tabs, views, then windows and what else shows.
        public string Screen()
        {
            string text = null;
            _ui.Send(_ => text = Render(), null);
            return text;
        }

        string Render()
        {
            var s = new StringBuilder();
            _numbered.Clear();
            var top = Host.Top;
            if (top == null) s.AppendLine("(no activity: home screen)");
            else
            {
                s.AppendLine($"== {top.GetType().Name} \"{top.Title}\"");
                var host = top.ContentRoot.Walk().OfType<TabHost>().FirstOrDefault();
                if (host != null && host.Tabs.Count > 0)
                {
                    s.AppendLine("tabs: " + string.Join(" ", host.Tabs.Select((t, i) => (i == host.CurrentTab ? "*" : "") + "[" + i + " " + (t.Label ?? TabLabel(t)) + "]")));
                    if (top is ActivityGroup g && g.CurrentActivity != null) s.AppendLine($"-- tab activity: {g.CurrentActivity.GetType().Name}");
                }
                if (top.Window.TitleView != null) { s.AppendLine("title bar:"); Print(s, top.Window.TitleView, 0); s.AppendLine("content:"); }
                Print(s, top.ContentRoot, 0);
            }
            foreach (var window in Windows())
            {
                switch (window)
                {
                    case MenuWindow m:
                        s.AppendLine((m.IsContext ? "context menu" : "menu") + (m.Menu.HeaderTitle != null ? " \"" + m.Menu.HeaderTitle + "\"" : "") + ": "
                            + string.Join(" ", m.Menu.Items.Where(i => i.IsVisible).Select(i => "[" + i.TitleFormatted + "]")));
                        break;
                    case AlertDialog d:
                        s.AppendLine($"{(d is ProgressDialog ? "progress dialog" : "dialog")}: {d.Title} {(d.Message != null ? "\"" + d.Message + "\"" : "")} {string.Join(" ", d.ButtonTexts.Select(b => "[" + b + "]"))}".TrimEnd());
                        if (d.ContentView != null) Print(s, d.ContentView, 1);
                        break;
                    case Dialog d:
                        s.AppendLine("dialog: " + d.Title);
                        if (d.ContentView != null) Print(s, d.ContentView, 1);
                        break;
                    case PopupWindow p:
                        s.AppendLine("popup:");
                        if (p.ContentView != null) Print(s, p.ContentView, 1);
                        break;
                    default: s.AppendLine("window: " + window); break;
                }
            }
            foreach (var t in Host.Shown) s.AppendLine("toast: " + t);
            Host.Shown.Clear();
            foreach (var n in Host.Notifications) s.AppendLine("notification: " + n);
            foreach (var m in PlayingMedia.Now) s.AppendLine("playing: " + m.PlayingSource);
            foreach (var i in Host.ExternalIntents) s.AppendLine("intent: " + i);
            Host.ExternalIntents.Clear();
            foreach (var e in _ui.Crashes) s.AppendLine($"crash: {e.GetType().Name}: {e.Message}");
            _ui.Crashes.Clear();
            return s.ToString();
        }

        static string TabLabel(TabHost.TabSpec spec) => string.Join(" ", spec.IndicatorView?.Walk().OfType<TextView>().Select(t => t.Text) ?? new string[0]);

        static List<string> Split(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false, any = false;
            foreach (var c in line)
            {
                if (c == '"') { quoted = !quoted; word.Append(c); any = true; }
                else if (c == ' ' && !quoted) { if (any) words.Add(word.ToString()); word.Clear(); any = false; }
                else { word.Append(c); any = true; }
            }
            if (any) words.Add(word.ToString());
            // A quoted argument stays quoted for `tap`/`type` view names, and is unquoted for `choose`.
            if (words.Count > 1 && words[0] == "choose") words[1] = words[1].Trim('"');
            return words;
        }
    }

    // The device's UI thread: one thread, one queue; counts outstanding asynchronous operations to tell when it is idle.
    class UiThread : SynchronizationContext
    {
        readonly BlockingCollection<Tuple<SendOrPostCallback, object>> _queue = new BlockingCollection<Tuple<SendOrPostCallback, object>>();
        readonly Thread _thread;
        int _outstanding, _busy;
        public readonly List<Exception> Crashes = new List<Exception>();

        public UiThread()
        {
            _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var item in _queue.GetConsumingEnumerable())
            {
                Interlocked.Exchange(ref _busy, 1);
                // An exception from any queued call is recorded and the loop runs on, unlike
                // Android, where an uncaught exception on the main thread ends the app's process.
                try { item.Item1(item.Item2); }
                catch (Exception e) { Crash(e); }
                finally { Interlocked.Exchange(ref _busy, 0); }
            }
        }

        public void Crash(Exception e)
        {
            Console.Error.WriteLine("E/AndroidRuntime: " + e);
            lock (Crashes) Crashes.Add(e);
        }

        public override void Post(SendOrPostCallback d, object state) { if (!_queue.IsAddingCompleted) _queue.Add(Tuple.Create(d, state)); }

        public override void Send(SendOrPostCallback d, object state)
        {
            // A Send from the UI thread itself runs at once, because posting it and waiting would
            // block the thread on its own queue.
            if (Thread.CurrentThread == _thread) { d(state); return; }
            using var done = new ManualResetEventSlim();
            Post(_ => { try { d(state); } finally { done.Set(); } }, null);
            done.Wait();
        }

        public override void OperationStarted() => Interlocked.Increment(ref _outstanding);
        public override void OperationCompleted() => Interlocked.Decrement(ref _outstanding);
        public override SynchronizationContext CreateCopy() => this;

        bool Idle => _queue.Count == 0 && _busy == 0 && _outstanding <= 0;

        // Idle: nothing queued, nothing running and no operation outstanding, for a few polls in a row (at most 20 s).
        public void WaitIdle()
        {
            var until = DateTime.UtcNow.AddSeconds(20);
            int quiet = 0;
            // Idle must hold for five polls 10 ms apart, so a continuation posted just after a
            // call returns is still seen; after 20 s the wait returns even while the thread is
            // busy.
            while (quiet < 5 && DateTime.UtcNow < until)
            {
                Thread.Sleep(10);
                quiet = Idle ? quiet + 1 : 0;
            }
        }

        public void Stop() => _queue.CompleteAdding();
    }
}
