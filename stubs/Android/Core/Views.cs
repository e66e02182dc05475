// Stand-in for Android's view tree and layout inflater (Android.Views): views keep state and raise events; layouts are read from Resources/layout XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public partial class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public View(Context context, Android.Util.IAttributeSet attrs) : this(context) { }
        public Context Context { get; }
        public int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public ViewGroup Parent { get; internal set; }
        public View RootView => Parent?.RootView ?? this;

        public event EventHandler Click;
        public bool HasClickHandler => Click != null;
        /// <summary>
        /// A disabled view refuses the click here and returns false, where Android's performClick
        /// calls the click listener whatever the enabled state.
        /// </summary>
        public virtual bool PerformClick() { if (Click == null || !Enabled) return false; Click(this, EventArgs.Empty); return true; }

        /// <summary>
        /// Because Id defaults to -1, an id of -1 finds a view that has none, here and in
        /// ViewGroup, where Android's findViewById gives null for View.NO_ID.
        /// </summary>
        public virtual View FindViewById(int id) => Id == id ? this : null;
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        public virtual IEnumerable<View> Walk() { yield return this; }
    }

    public partial class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
        public int ChildCount => _children.Count;
        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;
        public IReadOnlyList<View> Children => _children;
        public virtual void AddView(View child) => AddView(child, _children.Count);
        public virtual void AddView(View child, int index)
        {
            // A child that already has a parent is moved here, and an index past the end appends,
            // where Android throws IllegalStateException and IndexOutOfBoundsException for these.
            child.Parent?.RemoveView(child);
            _children.Insert(index < 0 || index > _children.Count ? _children.Count : index, child);
            child.Parent = this;
        }
        public virtual void RemoveView(View child) { if (_children.Remove(child)) child.Parent = null; }
        public virtual void RemoveAllViews() { foreach (var c in _children) c.Parent = null; _children.Clear(); }
        public override View FindViewById(int id) => Walk().FirstOrDefault(v => v.Id == id);
        public override IEnumerable<View> Walk()
        {
            yield return this;
            foreach (var c in _children.ToList()) foreach (var v in c.Walk()) yield return v;
        }
    }

    public partial class LayoutInflater : Java.Lang.Object
    {
        readonly Context _context;
        LayoutInflater(Context context) { _context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public Context Context => _context;

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var file = Host.ResourceFile("layout", resource);
            if (file == null || !File.Exists(file)) throw new Android.Content.Res.Resources.NotFoundException("Layout resource ID #0x" + resource.ToString("x") + " (" + file + ")");
            var view = Build(XDocument.Load(file).Root);
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }

        static readonly XNamespace Ns = "http://schemas.android.com/apk/res/android";
        static Dictionary<string, Type> _viewTypes;

        static Type ViewType(string element)
        {
            if (_viewTypes == null)
            {
                _viewTypes = new Dictionary<string, Type>();
                var order = new[] { "Android.Widget", "Android.Webkit", "Android.Views" };
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types.Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract))
                        if (!_viewTypes.TryGetValue(t.Name, out var had) || Array.IndexOf(order, t.Namespace) >= 0 && Array.IndexOf(order, had.Namespace) < 0)
                            _viewTypes[t.Name] = t;
                }
            }
            var name = element.Split('.').Last();
            // An element naming no known View type becomes a FrameLayout, where Android's inflater
            // throws InflateException for a class it cannot find.
            return _viewTypes.TryGetValue(name, out var type) ? type : typeof(Android.Widget.FrameLayout);
        }

        View Build(XElement e)
        {
            // merge and include are built like any other element, where Android adds a merge's
            // children to the root and puts the named layout in place of include.
            if (e.Name.LocalName == "merge" || e.Name.LocalName == "include") { }
            var type = ViewType(e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName);
            var view = (View)Activator.CreateInstance(type, _context);
            foreach (var a in e.Attributes().Where(a => a.Name.Namespace == Ns)) Apply(view, a.Name.LocalName, a.Value);
            if (view is ViewGroup group) foreach (var c in e.Elements()) group.AddView(Build(c));
            return view;
        }

        void Apply(View view, string name, string value)
        {
            // Every android: attribute other than these five is dropped, layout sizes included.
            switch (name)
            {
                case "id": view.Id = value.StartsWith("@android:id/") ? Android.Resource.IdOf(value.Substring(12)) : Host.ResourceId("Id", value.Substring(value.IndexOf('/') + 1)); break;
                case "visibility": view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible; break;
                case "text": case "hint":
                    var p = view.GetType().GetProperty(name == "text" ? "Text" : "Hint", typeof(string));
                    if (value.StartsWith("@string/")) value = _context.Resources.GetString(Host.ResourceId("String", value.Substring(8)));
                    p?.SetValue(view, value);
                    break;
                case "orientation":
                    var o = view.GetType().GetProperty("Orientation");
                    if (o != null && o.PropertyType.IsEnum) o.SetValue(view, Enum.Parse(o.PropertyType, value, true));
                    break;
            }
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        int GroupId { get; }
        string TitleFormatted { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetIcon(int iconRes);
        bool IsVisible { get; }
    }

    public interface IMenu
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
        void Clear();
        void RemoveItem(int id);
    }

    public interface ISubMenu : IMenu { }
    public interface IContextMenu : IMenu { IContextMenu SetHeaderTitle(string title); }
    public interface IContextMenuContextMenuInfo { }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; set; }
        public int GroupId { get; set; }
        public string TitleFormatted { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        public int Icon { get; set; }
        public IMenuItem SetTitle(string title) { TitleFormatted = title; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes; return this; }
        public override string ToString() => TitleFormatted;
    }

    // A plain list of items: the options menu, a context menu or a popup menu.
    public class Menu : Java.Lang.Object, IContextMenu, ISubMenu
    {
        public readonly List<MenuItem> Items = new List<MenuItem>();
        public string HeaderTitle { get; private set; }
        public IContextMenu SetHeaderTitle(string title) { HeaderTitle = title; return this; }
        public IMenuItem Add(string title) => Add(0, 0, 0, title);
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new MenuItem { GroupId = groupId, ItemId = itemId, TitleFormatted = title }; Items.Add(i); return i; }
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
        public IMenuItem GetItem(int index) => Items[index];
        public int Size() => Items.Count;
        public void Clear() => Items.Clear();
        public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context _context;
        public MenuInflater(Context context) { _context = context; }
        static readonly XNamespace Ns = "http://schemas.android.com/apk/res/android";

        public void Inflate(int menuRes, IMenu menu)
        {
            var file = Host.ResourceFile(Host.ResourceName(menuRes)?.Item1 == "Layout" ? "layout" : "menu", menuRes); // a menu may stand in layout/ too
            if (file == null || !File.Exists(file)) throw new Android.Content.Res.Resources.NotFoundException("Menu resource ID #0x" + menuRes.ToString("x"));
            foreach (var e in XDocument.Load(file).Root.Descendants("item"))
            {
                var id = (string)e.Attribute(Ns + "id") ?? "";
                var title = (string)e.Attribute(Ns + "title") ?? "";
                if (title.StartsWith("@string/")) title = _context.Resources.GetString(Host.ResourceId("String", title.Substring(8)));
                // Items of nested menus are added flat with group and order 0, and only id and
                // title are read, where Android builds submenus and keeps group, order, visibility
                // and icons.
                menu.Add(0, Host.ResourceId("Id", id.Substring(id.IndexOf('/') + 1)), 0, title);
            }
        }
    }
}

namespace Android.Util { public interface IAttributeSet { } }

namespace Android.Widget
{
    public partial class FrameLayout : Android.Views.ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, Android.Util.IAttributeSet attrs) : base(context) { }
    }
}
