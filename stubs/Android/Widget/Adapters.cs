// Stand-in for Android's adapters and adapter views (Android.Widget): rows come from the adapter's GetView when the device first shows or taps them, and again once the data changed; plain state and events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Runtime
{
    // The Java wrapper a BaseAdapter<T> hands out for a plain .NET item (Xamarin's JavaObject): the item is in Instance.
    public class JavaObject : Java.Lang.Object
    {
        public JavaObject(object instance) { Instance = instance; }
        public object Instance { get; }
        public override string ToString() => Instance?.ToString();
        public static Java.Lang.Object Wrap(object item) => item == null ? null : item as Java.Lang.Object ?? new JavaObject(item);
    }
}

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        // Raised by NotifyDataSetChanged: the adapter views showing it bind their rows again.
        public event EventHandler DataSetChanged;
        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke(this, EventArgs.Empty);
    }

    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => JavaObject.Wrap(this[position]);
    }

    // A list of items shown one to a row as text: a framework layout (Android.Resource.Layout) gives a plain TextView,
    // an app layout is inflated and its TextView (textViewResourceId, else the first) gets the item's text.
    public partial class ArrayAdapter : BaseAdapter
    {
        protected readonly List<object> Items = new List<object>();
        readonly Context _context;
        readonly int _resource, _textViewId;
        public ArrayAdapter(Context context, int textViewResourceId) : this(context, textViewResourceId, 0, (IList)null) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList objects) : this(context, textViewResourceId, 0, objects) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList objects)
        {
            _context = context; _resource = resource; _textViewId = textViewResourceId;
            // The items are copied, so later changes to the passed list are not seen; Android's
            // ArrayAdapter keeps and edits the list it is given.
            if (objects != null) Items.AddRange(objects.Cast<object>());
        }
        public Context Context => _context;
        /// <summary>
        /// Only stored: no drop-down view is ever built from it here.
        /// </summary>
        public int DropDownViewResource { get; private set; }
        public void SetDropDownViewResource(int resource) => DropDownViewResource = resource;
        public override int Count => Items.Count;
        public override Java.Lang.Object GetItem(int position) => JavaObject.Wrap(Items[position]);
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            if (view == null)
                view = Android.Resource.IsFramework(_resource) ? new TextView(_context) { Id = Android.Resource.Id.Text1 }
                    : LayoutInflater.From(_context).Inflate(_resource, parent, false);
            // With no text view id, Android requires the row itself to be a TextView and throws
            // otherwise. Here the first TextView inside the row is used, and a row without one is
            // left untouched. A null item gives null text here, where Android throws on it.
            var text = _textViewId != 0 ? view.FindViewById<TextView>(_textViewId) : view as TextView ?? view.Walk().OfType<TextView>().FirstOrDefault();
            if (text != null) text.Text = Items[position]?.ToString();
            return view;
        }
    }

    public partial class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId) : base(context, textViewResourceId) { }
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, objects as IList ?? objects?.ToList()) { }
        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, objects as IList ?? objects?.ToList()) { }
        public void Add(T item) { Items.Add(item); NotifyDataSetChanged(); }
    }

    public abstract partial class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { Handled = handled; }
            public bool Handled { get; set; }
        }
        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id) { }
        }
        // What a context menu opened on row N of an adapter view carries.
        public class AdapterContextMenuInfo : Java.Lang.Object, IContextMenuContextMenuInfo
        {
            public AdapterContextMenuInfo(View targetView, int position, long id) { TargetView = targetView; Position = position; Id = id; }
            public View TargetView { get; }
            public int Position { get; }
            public long Id { get; }
        }

        protected AdapterView(Context context) : base(context) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public abstract IAdapter RawAdapter { get; }
        public int Count => RawAdapter?.Count ?? 0;
        public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter == null || position < 0 || position >= Count ? null : RawAdapter.GetItem(position);
        /// <summary>
        /// An unknown row gives -1 here, while Android gives INVALID_ROW_ID, the smallest long.
        /// Android checks only for a missing adapter or a negative position, not for one past the
        /// end.
        /// </summary>
        public long GetItemIdAtPosition(int position) => RawAdapter == null || position < 0 || position >= Count ? InvalidPosition : RawAdapter.GetItemId(position);

        // Row N's view, as the device shows it. A list keeps the rows it asked for; a new adapter, NotifyDataSetChanged
        // or InvalidateViews has them bound again, each row's old view handed back as convertView.
        readonly Dictionary<int, View> _rows = new Dictionary<int, View>();
        readonly HashSet<int> _bound = new HashSet<int>();
        public View GetRowView(int position)
        {
            if (RawAdapter == null) return null;
            if (_bound.Contains(position)) return _rows[position];
            _rows.TryGetValue(position, out var old);
            var view = RawAdapter.GetView(position, old, this);
            _rows[position] = view;
            _bound.Add(position);
            return view;
        }
        protected void Rebind() => _bound.Clear();
        protected void Forget(IAdapter previous)
        {
            if (previous is BaseAdapter p) p.DataSetChanged -= OnDataSetChanged;
            if (RawAdapter is BaseAdapter a) a.DataSetChanged += OnDataSetChanged;
            _rows.Clear(); _bound.Clear();
        }
        void OnDataSetChanged(object sender, EventArgs e) => Rebind();

        int _selected = InvalidPosition;
        public int SelectedItemPosition => _selected;
        public Java.Lang.Object SelectedItem => GetItemAtPosition(_selected);
        // Selects row N and raises ItemSelected (Android does so once the selection changes).
        public virtual void SetSelection(int position)
        {
            // ItemSelected runs at once inside this call, while Android delivers it later, once
            // layout has run.
            if (position < 0 || position >= Count || position == _selected) return;
            _selected = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetRowView(position), position, GetItemIdAtPosition(position)));
        }
        // A new adapter: a spinner shows its first row, a list none.
        protected void ResetSelection() => _selected = this is AbsSpinner && Count > 0 ? 0 : InvalidPosition;

        // The device's taps on row N.
        public bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id)); return true;
        }
        public bool PerformItemClick(int position) => PerformItemClick(GetRowView(position), position, GetItemIdAtPosition(position));
        public bool PerformItemLongClick(int position)
        {
            if (ItemLongClick == null) return false;
            var a = new ItemLongClickEventArgs(true, this, GetRowView(position), position, GetItemIdAtPosition(position));
            ItemLongClick(this, a); return a.Handled;
        }
        // For a long press that no ItemLongClick handled: the menu info the activity's context menu gets.
        public AdapterContextMenuInfo ContextMenuInfoFor(int position) => new AdapterContextMenuInfo(GetRowView(position), position, GetItemIdAtPosition(position));
    }

    public abstract partial class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        T _adapter;
        public virtual T Adapter { get => _adapter; set { var previous = _adapter; _adapter = value; Forget(previous); ResetSelection(); } }
        public override IAdapter RawAdapter => _adapter;
    }

    public abstract partial class AbsListView : AdapterView<IListAdapter>
    {
        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            { View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount; }
            public AbsListView View { get; }
            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }
        protected AbsListView(Context context) : base(context) { }
        public event EventHandler<ScrollEventArgs> Scroll;
        // The rows from first on come into view.
        public void ScrollTo(int first) => Scroll?.Invoke(this, new ScrollEventArgs(this, first, Count - first, Count));
        public void InvalidateViews() { Invalidated++; Rebind(); }
        // How often the list was told to rebuild its rows.
        public int Invalidated { get; private set; }
    }

    public partial class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context) { }
    }

    public partial class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context) { }
        public int NumColumns { get; private set; } = 1;
        public void SetNumColumns(int numColumns) => NumColumns = numColumns;
    }

    public abstract partial class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        protected AbsSpinner(Context context) : base(context) { }
    }

    public partial class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context) { }
    }

    public partial class Gallery : AbsSpinner
    {
        public Gallery(Context context) : base(context) { }
        public Gallery(Context context, IAttributeSet attrs) : base(context) { }
    }

    // An edit field that keeps the adapter of its suggestions (the device shows no drop-down).
    public partial class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context) { }
        public IListAdapter Adapter { get; set; }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
    }
}
