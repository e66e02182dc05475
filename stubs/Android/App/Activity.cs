// Stand-in for Android's Activity beyond the core (Android.App): options and context menus, results, orientation and the activity's services.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    public partial class Activity
    {
        readonly HashSet<View> _contextMenuViews = new HashSet<View>();
        ScreenOrientation? _requestedOrientation;
        Window _window;
        bool _backDown;

        public Window Window => _window ??= new Window(this);
        public bool RequestWindowFeature(WindowFeatures feature) => Window.RequestFeature(feature);
        public IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);

        // Keys: the device sends a down and an up; Back, if not handled on the way down, ends in OnBackPressed.
        public virtual bool DispatchKeyEvent(KeyEvent e) => e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : e.Action == KeyEventActions.Up && OnKeyUp(e.KeyCode, e);
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) { if (keyCode != Keycode.Back) return false; _backDown = true; return true; }
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back || !_backDown) return false;
            _backDown = false;
            OnBackPressed();
            return true;
        }
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public MenuInflater MenuInflater => new MenuInflater(this);

        // Options menu: created once, as the action bar does when a top-level activity first shows (Host calls
        // CreateOptionsMenu), or when first opened; the device's "menu" command calls OpenOptionsMenu; the chosen
        // item goes to OnOptionsItemSelected. A menu already open is not opened a second time.
        Menu _optionsMenu;
        public virtual bool OnCreateOptionsMenu(IMenu menu) => Parent?.OnCreateOptionsMenu(menu) ?? true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => Parent?.OnPrepareOptionsMenu(menu) ?? true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => Parent?.OnOptionsItemSelected(item) ?? false;
        public bool CreateOptionsMenu()
        {
            if (_optionsMenu != null) return true;
            var menu = new Menu();
            if (!OnCreateOptionsMenu(menu)) return false;
            _optionsMenu = menu;
            return true;
        }
        public virtual void OpenOptionsMenu()
        {
            if (CreateOptionsMenu() && OnPrepareOptionsMenu(_optionsMenu) && _optionsMenu.Size() > 0 && !Host.Windows.Exists(w => (w as MenuWindow)?.Menu == _optionsMenu)) Host.Windows.Add(new MenuWindow(_optionsMenu, OnOptionsItemSelected));
        }

        // Context menus: a long press on a registered view (or a row of it) opens the menu built by OnCreateContextMenu.
        public void RegisterForContextMenu(View view) => _contextMenuViews.Add(view);
        public bool IsRegisteredForContextMenu(View view) => _contextMenuViews.Contains(view);
        public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo) { }
        public virtual bool OnContextItemSelected(IMenuItem item) => Parent?.OnContextItemSelected(item) ?? false;
        public void ShowContextMenu(View view, IContextMenuContextMenuInfo menuInfo)
        {
            var menu = new Menu();
            OnCreateContextMenu(menu, view, menuInfo);
            if (menu.Size() > 0) Host.Windows.Add(new MenuWindow(menu, OnContextItemSelected) { IsContext = true });
        }

        // Results: the request is kept; the device delivers the result (e.g. a picked image) through DispatchActivityResult.
        public readonly List<Tuple<int, Intent>> ResultRequests = new List<Tuple<int, Intent>>();
        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            ResultRequests.Add(Tuple.Create(requestCode, intent));
            Host.StartActivity(this, intent);
        }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public void DispatchActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        // Orientation: the display follows what the top activity asks for (its attribute or RequestedOrientation).
        public virtual ScreenOrientation RequestedOrientation
        {
            get => _requestedOrientation ?? Attribute?.ScreenOrientation ?? ScreenOrientation.Unspecified;
            set => _requestedOrientation = value;
        }
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
    }

    // A screen whose content is an expandable list; the app's subclass sets the list itself.
    public class ExpandableListActivity : Activity { }

    // An options or context menu on screen, kept in Host.Windows; Choose picks an item and closes the menu.
    public class MenuWindow : Java.Lang.Object
    {
        readonly Func<IMenuItem, bool> _selected;
        public MenuWindow(Menu menu, Func<IMenuItem, bool> selected) { Menu = menu; _selected = selected; }
        public Menu Menu { get; }
        public bool IsContext { get; set; }
        public bool Choose(IMenuItem item) { Host.Windows.Remove(this); return _selected(item); }
    }
}
