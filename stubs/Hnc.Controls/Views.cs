// Stand-in for the maker's UI framework (Hnc.Controls.Views): views, the document frame window, its panels and its
// workspaces. Plain classes that keep their state; a view makes a plain WPF element when asked for one.
using System;
using System.Collections.Generic;
using System.Linq;
using Hnc.Controls.Widgets;

namespace Hnc.Controls.Views
{
    public delegate void ViewEventHandler(object sender, EventArgs e);

    public class ViewEventArgs : EventArgs
    {
        public ViewEventArgs() { AddedDatas = new List<object>(); RemovedDatas = new List<object>(); }
        public ViewEventArgs(IList<object> added) : this() { AddedDatas.AddRange(added); }
        public ViewEventArgs(string eventName) : this() { EventName = eventName; }
        /// <summary>What the user did to the view, e.g. "MouseDoubleClick".</summary>
        public string EventName { get; private set; }
        public List<object> AddedDatas { get; private set; }
        public List<object> RemovedDatas { get; private set; }
    }

    /// <summary>A view: an element of the framework's UI, with an id, a caption, a state and children.</summary>
    public partial class View : IDisposable
    {
        protected bool disposed;
        private readonly List<View> children = new List<View>();

        public View() { }

        public View(Engine engine) { Engine = engine; }

        private string caption;
        private bool isEnabled = true;
        private AttrType.Visibility visibility = AttrType.Visibility.Visible;

        public Engine Engine { get; protected set; }
        public string Id { get; set; }
        public virtual string Caption { get { return caption; } set { caption = value; ShowNative(); } }
        public virtual bool IsEnabled { get { return isEnabled; } set { isEnabled = value; ShowNative(); } }
        public virtual AttrType.Visibility Visibility { get { return visibility; } set { visibility = value; ShowNative(); } }
        public ContainerType ContainerType { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public View Parent { get; set; }
        public object Tag { get; set; }
        public virtual bool IsSupportMnemonic { get { return false; } }
        public List<View> Children { get { return children; } }

        public event EventHandler Initialized;
        public event EventHandler Uninitialized;

        public void Add(View child)
        {
            child.Parent = this;
            children.Add(child);
            if (HasNativeImpl) AddNative(child);
        }

        public void Remove(View child)
        {
            children.Remove(child);
            if (HasNativeImpl) RemoveNative(child);
        }

        /// <summary>Removes the views below it (a button's drop-down items, a panel's widgets).</summary>
        public void Clear()
        {
            foreach (View child in children.ToList()) Remove(child);
        }

        /// <summary>This view or the one below it with the id.</summary>
        public virtual View Find(string id, bool descendant)
        {
            if (Id == id) return this;
            foreach (View child in children)
            {
                if (child.Id == id) return child;
                if (descendant)
                {
                    View found = child.Find(id, true);
                    if (found != null) return found;
                }
            }
            return null;
        }

        /// <summary>A widget is updated through its command's updater, then the views below it.</summary>
        public virtual void Update(int flag)
        {
            Hnc.Controls.Widgets.Widget widget = this as Hnc.Controls.Widgets.Widget;
            if (widget != null && Engine != null && Engine.UpdaterManager != null) Engine.UpdaterManager.Update(widget, flag);
            ShowNative();
            foreach (View child in children.ToList()) child.Update(flag);
        }

        private object nativeImpl;

        /// <summary>Makes the WPF element that shows the view, on first use; kept as object so the class loads without WPF.</summary>
        protected Func<object> NativeImplFactory { get; set; }

        /// <summary>Shows the view's own state (caption, check, value) on its element.</summary>
        protected Action<object> NativeImplState { get; set; }

        /// <summary>
        /// The view's element, made on first use: it holds its children's elements, shows the view's state, and a
        /// right-click on it is the widget's right-click, on the widget clicked.
        /// </summary>
        public virtual System.Windows.FrameworkElement GetNativeImpl()
        {
            if (nativeImpl != null || NativeImplFactory == null) return (System.Windows.FrameworkElement)nativeImpl;
            System.Windows.FrameworkElement element = (System.Windows.FrameworkElement)NativeImplFactory();
            nativeImpl = element;
            element.Tag = this;
            Hnc.Controls.Widgets.Widget widget = this as Hnc.Controls.Widgets.Widget;
            if (widget != null) element.MouseRightButtonUp += (s, e) => widget.RightClick(WidgetAt(e.OriginalSource) ?? widget);
            foreach (View child in children) AddNative(child);
            ShowState();
            return element;
        }

        internal bool HasNativeImpl { get { return nativeImpl != null; } }

        /// <summary>A WPF element holding the views' elements, one below another (a dialog's or a launcher page's views).</summary>
        internal static System.Windows.Controls.StackPanel NewColumn(IEnumerable<View> views)
        {
            System.Windows.Controls.StackPanel column = new System.Windows.Controls.StackPanel();
            foreach (View view in views)
            {
                System.Windows.FrameworkElement element = view.GetNativeImpl();
                if (element != null) column.Children.Add(element);
            }
            return column;
        }

        /// <summary>The widget whose element holds the WPF element (the innermost), or null.</summary>
        private static Hnc.Controls.Widgets.Widget WidgetAt(object source)
        {
            for (System.Windows.DependencyObject d = source as System.Windows.DependencyObject; d != null;
                d = (d is System.Windows.Media.Visual ? System.Windows.Media.VisualTreeHelper.GetParent(d) : null) ?? System.Windows.LogicalTreeHelper.GetParent(d))
            {
                System.Windows.FrameworkElement element = d as System.Windows.FrameworkElement;
                if (element != null && element.Tag is Hnc.Controls.Widgets.Widget) return (Hnc.Controls.Widgets.Widget)element.Tag;
            }
            return null;
        }

        private void AddNative(View child) { PlaceNative(child, true); }

        private void RemoveNative(View child) { PlaceNative(child, false); }

        /// <summary>Puts the child's element into the view's element (a panel's children or an item list), or takes it out.</summary>
        private void PlaceNative(View child, bool add)
        {
            object native = GetNativeImpl();
            System.Collections.IList list = native is System.Windows.Controls.Panel ? ((System.Windows.Controls.Panel)native).Children
                : native is System.Windows.Controls.ItemsControl ? ((System.Windows.Controls.ItemsControl)native).Items : null;
            System.Windows.FrameworkElement element = list == null ? null : child.GetNativeImpl();
            if (element == null) return;
            if (add) list.Add(element);
            else list.Remove(element);
        }

        /// <summary>Shows the view's state on its element, when it has one.</summary>
        internal void ShowNative() { if (HasNativeImpl) ShowState(); }

        private void ShowState()
        {
            System.Windows.FrameworkElement element = GetNativeImpl();
            if (this is Hnc.Controls.Widgets.Widget || this is WorkspaceItem)
            {
                element.IsEnabled = IsEnabled;
                element.Visibility = (System.Windows.Visibility)(int)Visibility;
            }
            if (NativeImplState != null) NativeImplState(element);
        }

        protected void OnInitialized() { if (Initialized != null) Initialized(this, EventArgs.Empty); }
        protected void OnUninitialized() { if (Uninitialized != null) Uninitialized(this, EventArgs.Empty); }

        /// <summary>The frame engine of the view's engine, when there is one.</summary>
        internal Hnc.Frame.FrameEngine FrameEngine { get { return Engine == null ? null : Engine.FrameEngine; } }

        /// <summary>Raises the view's named event on the handlers that the frame engine keeps for its id.</summary>
        internal void RaiseFrameEvent(string eventName, EventArgs e)
        {
            if (FrameEngine != null && Id != null) FrameEngine.FrameManager.RaiseEvent(Id, eventName, this, e);
        }

        /// <summary>The view was made from its UX node: Initialized, for the view and for its id.</summary>
        internal void RaiseInitialized()
        {
            OnInitialized();
            RaiseFrameEvent("Initialized", EventArgs.Empty);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Hnc.Controls.Widgets.Widget widget = this as Hnc.Controls.Widgets.Widget;
            if (disposing && widget != null && Engine != null && Engine.UpdaterManager != null) Engine.UpdaterManager.Unregister(widget);
            if (disposing && !disposed)
            {
                foreach (View child in children.ToList()) child.Dispose();
                OnUninitialized();
                RaiseFrameEvent("Uninitialized", EventArgs.Empty);
            }
            disposed = true;
        }
    }

    /// <summary>A context menu loaded by id.</summary>
    public partial class ContextMenu : View
    {
        public ContextMenu(Engine engine) : base(engine) { NativeImplFactory = NewNative; }

        /// <summary>The WPF menu that shows the items; closing it closes the menu.</summary>
        private object NewNative()
        {
            System.Windows.Controls.ContextMenu menu = new System.Windows.Controls.ContextMenu();
            menu.Closed += (s, e) => { if (IsOpen) Close(); };
            return menu;
        }

        public Hnc.Controls.Widgets.IContextMenuable ContextMenuableTarget { get; set; }
        public bool IsOpen { get; set; }
        /// <summary>What the menu was opened for (its owner and target): its items run with them.</summary>
        public object[] AddedDatas { get; set; }
        private Delegate wpfClosed;
        public event System.Windows.RoutedEventHandler Closed { add { wpfClosed = Delegate.Combine(wpfClosed, value); } remove { wpfClosed = Delegate.Remove(wpfClosed, value); } }

        /// <summary>The WPF menu that shows it.</summary>
        public System.Windows.Controls.ContextMenu GetImpl() { return (System.Windows.Controls.ContextMenu)GetNativeImpl(); }

        /// <summary>Shows the WPF menu at the mouse.</summary>
        internal void ShowImpl() { GetImpl().IsOpen = true; }

        /// <summary>The item that runs the command.</summary>
        public View FindByCommandName(string name, bool descendant)
        {
            foreach (View child in Children)
            {
                Hnc.Controls.Widgets.Widget widget = child as Hnc.Controls.Widgets.Widget;
                if (widget != null && widget.CommandRef != null && widget.CommandRef.Name == name) return child;
            }
            return null;
        }

        public void Close()
        {
            IsOpen = false;
            if (HasNativeImpl) HideImpl();
            if (wpfClosed != null) RaiseClosed();
        }

        private void HideImpl() { GetImpl().IsOpen = false; }

        private void RaiseClosed() { ((System.Windows.RoutedEventHandler)wpfClosed)(this, null); }
    }

    /// <summary>A side pane of the frame, made by the workspace factory; its frame's window shows it while it is visible.</summary>
    public partial class WorkspaceItem : View
    {
        public WorkspaceItem(Engine engine) : base(engine) { NativeImplFactory = NewNative; }

        /// <summary>The WPF element that holds the elements of the pane's widgets, one below another.</summary>
        private object NewNative() { return new System.Windows.Controls.StackPanel(); }

        private AttrType.Visibility visibilityStatus = AttrType.Visibility.Collapsed;

        public event EventHandler VisibilityChanged;

        /// <summary>Whether the pane is shown in its frame.</summary>
        public AttrType.Visibility VisibilityStatus
        {
            get { return visibilityStatus; }
            set
            {
                if (visibilityStatus == value) return;
                visibilityStatus = value;
                if (VisibilityChanged != null) VisibilityChanged(this, EventArgs.Empty);
                ShowInFrame();
            }
        }

        /// <summary>The frame whose workspaces hold the pane shows it, or no longer shows it.</summary>
        private void ShowInFrame()
        {
            if (FrameEngine == null) return;
            foreach (FrameWindow frame in FrameEngine.FrameManager.GetFrames())
                if (frame.WorkspaceManager.Items.Contains(this)) frame.ShowPanes();
        }
    }

}

namespace Hnc.Controls.Views.DocumentTabItem
{
    /// <summary>A pane of the sheet view, numbered as the engine numbers them; ViewRight is the main pane's other name.</summary>
    public enum ViewPos { ViewMain = 0, ViewLeft = 1, ViewRight = ViewMain, ViewBottomLeft = 2, ViewBottomRight = 3 }
}

namespace Hnc.Controls.Views
{
    public delegate void FrameEventHandler(FrameWindow frame);

    public enum MainMenuItemStyle { NORMAL, OBJECT_TOOL, CHART_EX, VIEW_OBJECT }

    public enum ShortCutMode { EDIT_VIEW, PREVIEW }

    /// <summary>A workspace pane floating in its own window.</summary>
    public class FloatingWorkspaceImpl : System.Windows.Window
    {
        public System.Windows.Rect GetRect() { return new System.Windows.Rect(Left, Top, Width, Height); }

        public void Move(double left, double top)
        {
            Left = left;
            Top = top;
        }
    }
    public delegate void ActiveOleInPlaceEventHandler(bool active);
    public delegate IntPtr WindowMessageProcHandler(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled);

    public class MenuTabClosingEventArgs : EventArgs
    {
        public MenuTabClosingEventArgs(string[] ids) { ClosingMenuTabIds = ids; }
        public string[] ClosingMenuTabIds { get; private set; }
    }

    /// <summary>The menu bar: the main menu tabs and the quick search box.</summary>
    public partial class MenuBar : Hnc.Controls.Panels.Panel
    {
        private object searchBox;
        private bool searchVisibility = true;

        public MenuBar(Engine engine) : base(engine)
        {
            NativeImplFactory = NewNative;
            NativeImplState = ShowSearchBox;
        }
        public bool CloseDocVisibility { get; set; } = true;
        public bool FoldVisibility { get; set; } = true;

        /// <summary>Whether the menu bar shows its quick search box.</summary>
        public bool SearchVisibility
        {
            get { return searchVisibility; }
            set
            {
                searchVisibility = value;
                ShowNative();
            }
        }
        public string DefaultToolBoxId { get; set; }
        public string GetDefaultToolBoxId() { return DefaultToolBoxId; }

        /// <summary>The tabs shown, and of them the object tabs, shown beside the others.</summary>
        internal readonly List<string> ShownTabs = new List<string>(), ObjectTabs = new List<string>();

        public void HideObjectMenuItems()
        {
            ShownTabs.RemoveAll(ObjectTabs.Contains);
            ObjectTabs.Clear();
            ShowTabs();
        }

        /// <summary>Whether the tab is shown: one the frame asked for, or, while it has chosen none (only object tabs shown), one of normal style.</summary>
        internal bool Shows(MainMenuItem tab)
        {
            return ShownTabs.Contains(tab.Id) || tab.ItemStyle == MainMenuItemStyle.NORMAL && ShownTabs.All(ObjectTabs.Contains);
        }

        /// <summary>The menu bar's element: its tabs in a row and, at the right, the quick search box (Enter searches for its text).</summary>
        private object NewNative()
        {
            System.Windows.Controls.TextBox box = new System.Windows.Controls.TextBox { MinWidth = 150 };
            box.KeyDown += (s, e) =>
            {
                if (e.Key != System.Windows.Input.Key.Enter) return;
                e.Handled = true;
                FrameWindow frame = Parent as FrameWindow;
                if (frame != null) frame.OnSearchTextChanged(box.Text);
            };
            System.Windows.Controls.DockPanel.SetDock(box, System.Windows.Controls.Dock.Right);
            searchBox = box;
            System.Windows.Controls.DockPanel bar = new System.Windows.Controls.DockPanel { LastChildFill = false };
            bar.Children.Add(box);
            return bar;
        }

        /// <summary>The quick search box shows while SearchVisibility is on.</summary>
        private void ShowSearchBox(object element)
        {
            ((System.Windows.UIElement)searchBox).Visibility = SearchVisibility ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        /// <summary>Puts the keyboard focus in the quick search box, when the menu bar's element is made.</summary>
        internal void FocusSearchBox() { if (HasNativeImpl) ((System.Windows.UIElement)searchBox).Focus(); }

        /// <summary>Shows on the tabs' elements which are shown and which is selected.</summary>
        internal void ShowTabs()
        {
            foreach (View tab in Children) tab.ShowNative();
        }
    }

    /// <summary>The launcher (start page) of the frame: while it is shown, the frame's window shows it in place of the view.</summary>
    public partial class Launcher : View
    {
        private bool shown;
        private object page, body;
        private readonly Dictionary<object, Hnc.Controls.Native.LauncherPanel> bodyPanels = new Dictionary<object, Hnc.Controls.Native.LauncherPanel>();

        /// <summary>The category (command) whose page is shown, and that page.</summary>
        public string FocusedCategory { get; private set; }
        public Hnc.Controls.Native.LauncherPanel BodyPanel { get; private set; }

        public void CategoryFocus(string commandName) { FocusedCategory = commandName; }

        public bool ContainBodyPanel(object bodyType) { return bodyPanels.ContainsKey(bodyType); }

        /// <summary>Shows the page kept for the body type.</summary>
        public void SetBodyPanel(object bodyType) { SetBodyPanel(bodyType, bodyPanels[bodyType]); }

        public void SetBodyPanel(object bodyType, Hnc.Controls.Native.LauncherPanel panel)
        {
            bodyPanels[bodyType] = panel;
            BodyPanel = panel;
            panel.Show();
            if (body != null) ShowBody();
        }
        public Launcher(Engine engine) : base(engine) { NativeImplFactory = NewNative; }

        /// <summary>The WPF element that holds the elements of the launcher's widgets (its categories), one below another.</summary>
        private object NewNative() { return new System.Windows.Controls.StackPanel(); }

        /// <summary>What the window shows of the launcher, made on first use: its categories beside its page's views.</summary>
        internal System.Windows.FrameworkElement GetPageImpl()
        {
            if (page != null) return (System.Windows.FrameworkElement)page;
            System.Windows.Controls.DockPanel dock = new System.Windows.Controls.DockPanel();
            System.Windows.FrameworkElement categories = GetNativeImpl();
            System.Windows.Controls.DockPanel.SetDock(categories, System.Windows.Controls.Dock.Left);
            dock.Children.Add(categories);
            body = new System.Windows.Controls.ContentControl();
            dock.Children.Add((System.Windows.UIElement)body);
            page = dock;
            ShowBody();
            return dock;
        }

        /// <summary>Shows the views of the page shown.</summary>
        private void ShowBody() { ((System.Windows.Controls.ContentControl)body).Content = BodyPanel == null ? null : BodyPanel.GetNativeImpl(); }

        public event EventHandler Closed;
        public bool IsShow() { return shown; }
        public void Show()
        {
            shown = true;
            ShowInFrame();
        }
        public void Close()
        {
            shown = false;
            ShowInFrame();
            if (Closed != null) Closed(this, EventArgs.Empty);
        }

        /// <summary>The frame's window shows the launcher or its view.</summary>
        private void ShowInFrame()
        {
            FrameWindow frame = Parent as FrameWindow;
            if (frame != null) frame.ShowView();
        }
    }

    /// <summary>
    /// A document frame window: its menu tabs, panels, workspaces and the view it shows. Its state is kept; once
    /// shown, a plain WPF window shows it.
    /// </summary>
    public partial class FrameWindow : View
    {
        private object view, viewHost, oleElement;
        private object toolBoxHost, statusBarHost, paneArea;
        private string title;

        private bool loadedOnce;

        public FrameWindow(Engine engine) : base(engine)
        {
            NativeImplFactory = NewWindow;
            MenuBar = new MenuBar(engine) { Id = "IDC_MenuBar" };
            ToolBarPanel = new Hnc.Controls.Panels.Panel(engine) { Id = "IDC_ToolBar" };
            ToolBoxPanel = new Hnc.Controls.Panels.Panel(engine) { Id = "IDC_ToolBox" };
            StatusBarPanel = new Hnc.Controls.Panels.Panel(engine) { Id = "IDC_StatusBar" };
            Launcher = new Launcher(engine) { Id = "IDC_Launcher" };
            foreach (View panel in new View[] { MenuBar, ToolBarPanel, ToolBoxPanel, StatusBarPanel, Launcher }) Add(panel);
            WorkspaceManager = new Hnc.Controls.Manager.WorkspaceManager { Changed = ShowPanes };
            ToolAreaExpanded = true;
        }

        public event FrameEventHandler Loaded;
        public event FrameEventHandler Activated;
        public event FrameEventHandler Deactivated;
        public event FrameEventHandler Closed;
        public event System.ComponentModel.CancelEventHandler Closing;
        private Delegate wpfKeyDown;
        public event System.Windows.Input.KeyEventHandler KeyDown { add { wpfKeyDown = Delegate.Combine(wpfKeyDown, value); } remove { wpfKeyDown = Delegate.Remove(wpfKeyDown, value); } }
        public event StringEventHandler SearchTextChanged;
        private Delegate wpfSizeChanged;
        public event System.Windows.SizeChangedEventHandler SizeChanged { add { wpfSizeChanged = Delegate.Combine(wpfSizeChanged, value); } remove { wpfSizeChanged = Delegate.Remove(wpfSizeChanged, value); } }
        public event WindowMessageProcHandler WindowMessageProc;
        public event EventHandler MenuTabChanged;
        private Delegate wpfFocusedOnEditingView;
        public event System.Windows.RoutedEventHandler FocusedOnEditingView { add { wpfFocusedOnEditingView = Delegate.Combine(wpfFocusedOnEditingView, value); } remove { wpfFocusedOnEditingView = Delegate.Remove(wpfFocusedOnEditingView, value); } }
        private Delegate wpfDrop;
        public event System.Windows.DragEventHandler Drop { add { wpfDrop = Delegate.Combine(wpfDrop, value); } remove { wpfDrop = Delegate.Remove(wpfDrop, value); } }
        public event EventHandler<MenuTabClosingEventArgs> MenuTabClosed;
        public event EventHandler UpdateMenuTabRequested;
        private Delegate wpfDocumentClosing;
        public event System.Windows.RoutedEventHandler DocumentClosing { add { wpfDocumentClosing = Delegate.Combine(wpfDocumentClosing, value); } remove { wpfDocumentClosing = Delegate.Remove(wpfDocumentClosing, value); } }
        public event BoolEventHandler MnemonicEnabledChanged;
        public event ActiveOleInPlaceEventHandler ActiveOleInPlaceChanged;

        public MenuBar MenuBar { get; private set; }
        public Hnc.Controls.Panels.Panel ToolBarPanel { get; private set; }
        public Hnc.Controls.Panels.Panel ToolBoxPanel { get; private set; }
        public Hnc.Controls.Panels.Panel StatusBarPanel { get; private set; }
        public Launcher Launcher { get; private set; }
        public Hnc.Controls.Manager.WorkspaceManager WorkspaceManager { get; private set; }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                if (HasNativeImpl) ShowTitle();
            }
        }

        private void ShowTitle() { ((System.Windows.Window)GetNativeImpl()).Title = title; }

        public string AppTitle { get; set; }
        public string OleClientAppIconPath { get; set; }
        public bool IsUpdateLock { get; set; }
        private bool toolAreaExpanded, statusBarVisible = true;

        /// <summary>Whether the window shows the tool box below the menu tabs.</summary>
        public bool ToolAreaExpanded
        {
            get { return toolAreaExpanded; }
            set
            {
                toolAreaExpanded = value;
                if (HasNativeImpl) PlaceBars();
            }
        }

        /// <summary>Whether the window shows the status bar.</summary>
        public bool StatusBarVisible
        {
            get { return statusBarVisible; }
            private set
            {
                statusBarVisible = value;
                if (HasNativeImpl) PlaceBars();
            }
        }
        public bool ToolBarVisible { get; private set; } = true;
        public string SelectedMenuTabId { get; set; } = string.Empty;
        public string LastMenuTabId { get; set; } = string.Empty;
        public bool IsOpen { get; private set; } = true;
        public bool Visible { get; set; }
        private int windowState;

        /// <summary>
        /// The window's state: the WPF window keeps it once made (the user's changes included); before, it is kept as a
        /// number, so that the class loads where WPF's assemblies are absent.
        /// </summary>
        public System.Windows.WindowState WindowState
        {
            get { return HasNativeImpl ? WindowStateShown() : (System.Windows.WindowState)windowState; }
            set
            {
                if (HasNativeImpl) ShowWindowState(value);
                else windowState = (int)value;
            }
        }

        private System.Windows.WindowState WindowStateShown() { return ((System.Windows.Window)GetNativeImpl()).WindowState; }

        private void ShowWindowState(System.Windows.WindowState state) { ((System.Windows.Window)GetNativeImpl()).WindowState = state; }
        public IList<string> ShownMenuTabs { get { return MenuBar.ShownTabs; } }

        public System.Windows.Threading.Dispatcher Dispatcher { get { return System.Windows.Threading.Dispatcher.CurrentDispatcher; } }

        /// <summary>The element the window shows as its document view.</summary>
        public System.Windows.FrameworkElement View
        {
            get { return (System.Windows.FrameworkElement)view; }
            set
            {
                view = value;
                ShowView();
            }
        }

        public bool IsFullScreen { get; set; }

        /// <summary>Runs the command that the command table binds to the key in the mode through the actor manager: true when one is bound.</summary>
        public bool ProcessShortCut(System.Windows.Input.KeyEventArgs e, ShortCutMode mode, bool runActor)
        {
            Command command = FrameEngine == null ? null : FrameEngine.CommandManager.GetCommand(mode, e);
            if (command == null) return false;
            if (runActor) Engine.ActorManager.Run(command, null);
            return true;
        }

        /// <summary>Updates the frame's panels and the panes it shows.</summary>
        public override void Update(int flag)
        {
            base.Update(flag);
            foreach (WorkspaceItem pane in WorkspaceManager.Items.Where(i => i.VisibilityStatus == AttrType.Visibility.Visible).ToList()) pane.Update(flag);
        }

        /// <summary>A view of the frame's panels, or of its panes.</summary>
        public override View Find(string id, bool descendant)
        {
            return base.Find(id, descendant) ?? WorkspaceManager.Find(id, descendant);
        }

        /// <summary>Shows the window; the first time, the panels that load themselves are loaded and the frame is loaded.</summary>
        public void Show()
        {
            Visible = true;
            ((System.Windows.Window)GetNativeImpl()).Show();
            if (loadedOnce) return;
            loadedOnce = true;
            if (ToolBoxPanel.IsAutoLoad) ToolBoxPanel.LoadCurrent(MenuBar.GetDefaultToolBoxId());
            foreach (Hnc.Controls.Panels.Panel panel in new[] { ToolBarPanel, StatusBarPanel })
                if (panel.IsAutoLoad) panel.LoadCurrent();
            if (Loaded != null) Loaded(this);
        }

        public void Hide()
        {
            Visible = false;
            if (HasNativeImpl) ((System.Windows.Window)GetNativeImpl()).Hide();
        }
        public void Activate() { if (Activated != null) Activated(this); }
        /// <summary>Closes the window, which asks the frame first (Closing) and tells it after (Closed).</summary>
        public void Close()
        {
            if (HasNativeImpl)
            {
                CloseWindow();
                return;
            }
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            OnClosing(e);
            if (!e.Cancel) OnClosed();
        }
        /// <summary>
        /// The plain WPF window that shows the frame: the menu tabs, the current tool box and the status bar around
        /// its view (or its launcher, while shown), with the visible panes beside it. Its state is the frame's; its
        /// drop, messages, activation and closing are the frame's events.
        /// </summary>
        private object NewWindow()
        {
            System.Windows.Controls.DockPanel panels = new System.Windows.Controls.DockPanel();
            foreach (View panel in new View[] { MenuBar, ToolBoxPanel, StatusBarPanel })
            {
                // The tool box and the status bar each stand in an area of their own, which the frame shows or hides.
                System.Windows.FrameworkElement element = panel == MenuBar ? panel.GetNativeImpl() : new System.Windows.Controls.Border { Child = panel.GetNativeImpl() };
                if (panel == ToolBoxPanel) toolBoxHost = element;
                if (panel == StatusBarPanel) statusBarHost = element;
                System.Windows.Controls.DockPanel.SetDock(element, panel == StatusBarPanel ? System.Windows.Controls.Dock.Bottom : System.Windows.Controls.Dock.Top);
                panels.Children.Add(element);
            }
            paneArea = new System.Windows.Controls.StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };
            System.Windows.Controls.ScrollViewer panes = new System.Windows.Controls.ScrollViewer { Content = paneArea, VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto };
            System.Windows.Controls.DockPanel.SetDock(panes, System.Windows.Controls.Dock.Right);
            panels.Children.Add(panes);
            viewHost = new System.Windows.Controls.ContentControl();
            panels.Children.Add((System.Windows.UIElement)viewHost);
            PlaceBars();
            PlacePanes();
            PlaceView();
            System.Windows.Window window = new System.Windows.Window { Title = Title, Content = panels, AllowDrop = true, WindowState = (System.Windows.WindowState)windowState };
            window.Drop += (s, e) => { if (wpfDrop != null) ((System.Windows.DragEventHandler)wpfDrop)(this, e); };
            window.KeyDown += (s, e) => { if (wpfKeyDown != null) ((System.Windows.Input.KeyEventHandler)wpfKeyDown)(this, e); };
            window.SizeChanged += (s, e) =>
            {
                Width = e.NewSize.Width;
                Height = e.NewSize.Height;
                if (wpfSizeChanged != null) ((System.Windows.SizeChangedEventHandler)wpfSizeChanged)(this, e);
            };
            window.SourceInitialized += (s, e) => System.Windows.Interop.HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(window).Handle).AddHook(
                (IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) => WindowMessageProc == null ? IntPtr.Zero : WindowMessageProc(hwnd, msg, wParam, lParam, ref handled));
            window.Activated += (s, e) => Activate();
            window.Deactivated += (s, e) => { if (Deactivated != null) Deactivated(this); };
            window.Closing += (s, e) => OnClosing(e);
            window.Closed += (s, e) => OnClosed();
            return window;
        }

        private void CloseWindow() { ((System.Windows.Window)GetNativeImpl()).Close(); }

        /// <summary>The window shows the launcher while it is shown, else the view.</summary>
        internal void ShowView() { if (HasNativeImpl) PlaceView(); }

        private void PlaceView() { ((System.Windows.Controls.ContentControl)viewHost).Content = Launcher.IsShow() ? Launcher.GetPageImpl() : View; }

        /// <summary>The window shows the panes that are visible, in the order of the frame's workspaces.</summary>
        internal void ShowPanes() { if (HasNativeImpl) PlacePanes(); }

        private void PlacePanes()
        {
            System.Windows.Controls.Panel area = (System.Windows.Controls.Panel)paneArea;
            area.Children.Clear();
            foreach (WorkspaceItem pane in WorkspaceManager.Items.Where(i => i.VisibilityStatus == AttrType.Visibility.Visible))
                area.Children.Add(pane.GetNativeImpl());
        }

        /// <summary>The tool box's area shows while the tool area is expanded, the status bar's while it is visible.</summary>
        private void PlaceBars()
        {
            ((System.Windows.UIElement)toolBoxHost).Visibility = ToolAreaExpanded ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            ((System.Windows.UIElement)statusBarHost).Visibility = StatusBarVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        private void OnClosing(System.ComponentModel.CancelEventArgs e) { if (Closing != null) Closing(this, e); }

        private void OnClosed()
        {
            IsOpen = false;
            if (Closed != null) Closed(this);
        }

        public IntPtr GetWindowHandle() { return IntPtr.Zero; }
        public System.Windows.WindowState GetWindowState() { return WindowState; }
        public bool IsVisible() { return Visible; }
        public void Maximize() { WindowState = System.Windows.WindowState.Maximized; }
        public void Normalize() { WindowState = System.Windows.WindowState.Normal; }
        public void UpdateLayout() { }
        public void MoveFocusQuickSearchEdit() { MenuBar.FocusSearchBox(); }

        /// <summary>The quick search box's text was entered: SearchTextChanged.</summary>
        internal void OnSearchTextChanged(string text) { if (SearchTextChanged != null) SearchTextChanged(this, text); }

        /// <summary>Selects the first tab shown.</summary>
        public void SelectFirstToolBoxTab()
        {
            MainMenuItem first = MenuBar.Children.OfType<MainMenuItem>().FirstOrDefault(MenuBar.Shows);
            if (first != null) SelectMenuTab(first.Id, true);
        }
        public void ToggleToolArea() { ToolAreaExpanded = !ToolAreaExpanded; }
        public void ShowStatusBar(bool show) { StatusBarVisible = show; }
        public void ShowToolBarPanel(bool show) { ToolBarVisible = show; }

        /// <summary>Shows the tabs: with only, they are the tabs shown; without, they are shown beside the others.</summary>
        public void ShowMenuTabs(string[] ids, bool only = true)
        {
            if (only) MenuBar.ShownTabs.Clear();
            if (only) MenuBar.ObjectTabs.Clear();
            foreach (string id in ids)
            {
                if (!MenuBar.ShownTabs.Contains(id)) MenuBar.ShownTabs.Add(id);
                if (!only && !MenuBar.ObjectTabs.Contains(id)) MenuBar.ObjectTabs.Add(id);
            }
            MenuBar.ShowTabs();
        }

        public void SelectMenuTab(string id, bool select, bool keepLast = false)
        {
            if (!select) return;
            if (!keepLast) LastMenuTabId = SelectedMenuTabId;
            SelectedMenuTabId = id ?? string.Empty;
            MainMenuItem tab = FindMenuItem(SelectedMenuTabId);
            if (tab != null && ToolBoxPanel.IsAutoLoad) ToolBoxPanel.LoadCurrent(tab.ToolBoxId);
            MenuBar.ShowTabs();
            if (MenuTabChanged != null) MenuTabChanged(this, EventArgs.Empty);
        }

        /// <summary>Selects the tab of the given object style (the tab of the selected object).</summary>
        public void SelectMenuTab(MainMenuItemStyle style, bool select)
        {
            MainMenuItem item = MenuBar.Children.OfType<MainMenuItem>().FirstOrDefault(m => m.ItemStyle == style);
            if (item != null) SelectMenuTab(item.Id, select, false);
        }

        public MainMenuItem FindMenuItem(string id) { return MenuBar.Find(id, false) as MainMenuItem; }

        public void AddMenuItem(MainMenuItem item) { MenuBar.Add(item); }

        /// <summary>Whether any of the tabs is a main menu item of the menu bar.</summary>
        public bool ContainsObjectMainMenuItem(List<string> ids) { return ids.Any(id => FindMenuItem(id) != null); }

        public System.Windows.FrameworkElement GetOleInPlaceUIElement() { return (System.Windows.FrameworkElement)oleElement; }

        public void SetOleInPlaceUIElement(bool active, System.Windows.FrameworkElement element)
        {
            oleElement = element;
            if (ActiveOleInPlaceChanged != null) ActiveOleInPlaceChanged(active);
        }
    }

    /// <summary>A tab of the main menu.</summary>
    public partial class MainMenuItem : Hnc.Controls.Widgets.MenuItemBase
    {
        public MainMenuItem(Engine engine) : base(engine)
        {
            NativeImplFactory = NewNative;
            NativeImplState = ShowTab;
        }

        public MainMenuItemStyle ItemStyle { get; set; }
        public string ToolBoxId { get; set; }

        /// <summary>The tab's button: a click selects the tab in its frame.</summary>
        private object NewNative()
        {
            System.Windows.Controls.Primitives.ToggleButton tab = new System.Windows.Controls.Primitives.ToggleButton();
            tab.Click += (s, e) => Util.FindAncestor<FrameWindow>(this).SelectMenuTab(Id, true);
            return tab;
        }

        /// <summary>The tab shows while its frame shows it, pressed while it is selected.</summary>
        private void ShowTab(object element)
        {
            FrameWindow frame = Util.FindAncestor<FrameWindow>(this);
            System.Windows.Controls.Primitives.ToggleButton tab = (System.Windows.Controls.Primitives.ToggleButton)element;
            tab.Content = Caption ?? Id;
            tab.IsChecked = frame != null && frame.SelectedMenuTabId == Id;
            if (frame != null && !frame.MenuBar.Shows(this)) tab.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}

namespace Hnc.Controls.Panels
{
    /// <summary>A panel of the frame (tool bar, tool box, status bar) loaded from the UX file.</summary>
    public partial class Panel : Hnc.Controls.Widgets.Widget
    {
        public Panel(Engine engine) : base(engine) { NativeImplFactory = NewNative; }

        /// <summary>The WPF element that holds the elements of the panel's widgets, in rows.</summary>
        private object NewNative() { return new System.Windows.Controls.WrapPanel(); }
        public bool IsAutoLoad { get; set; } = true;
        public string CurrentStatusBarId { get; set; }
        public string LoadedId { get; private set; }
        /// <summary>
        /// Loads the panel of the UX file with the id (its own id when none is given) in place of what it shows; the
        /// panel of a shown frame (or of none) updates its widgets.
        /// </summary>
        public void LoadCurrent(string id = null)
        {
            LoadedId = id ?? Id;
            if (FrameEngine != null) FrameEngine.UxXmlLoader.LoadChildren(this, "Panel", LoadedId);
            Hnc.Controls.Views.FrameWindow frame = Util.FindAncestor<Hnc.Controls.Views.FrameWindow>(this);
            if (frame == null || frame.Visible) Update(-1);
        }
        public bool ShowContextMenu { get; private set; }
        public void SetShowContextMenu(bool show) { ShowContextMenu = show; }
    }

}

namespace Hnc.Controls.Manager
{
    using Hnc.Controls.Views;

    public partial class WorkspaceManager
    {
        private readonly List<WorkspaceItem> items = new List<WorkspaceItem>();

        public List<WorkspaceItem> Items { get { return items; } }

        private readonly List<string> saved = new List<string>();

        /// <summary>Told when the panes are closed all at once; the frame sets it to show the panes it holds.</summary>
        internal Action Changed { get; set; }

        /// <summary>Makes the panes of the frame; the frame engine's UX loader sets it.</summary>
        public Func<string, WorkspaceItem> Factory { get; set; }

        public View Find(string id, bool descendant = false)
        {
            foreach (WorkspaceItem item in items)
            {
                View found = item.Id == id ? item : descendant ? item.Find(id, true) : null;
                if (found != null) return found;
            }
            return null;
        }

        public bool IsOpenWorkspaceItem() { return items.Any(i => i.VisibilityStatus == AttrType.Visibility.Visible); }

        /// <summary>Shows the pane, making it first when it is not open yet.</summary>
        public WorkspaceItem Open(string id)
        {
            WorkspaceItem item = Find(id) as WorkspaceItem;
            if (item == null)
            {
                item = Factory == null ? null : Factory(id);
                if (item == null) return null;
                item.Id = id;
                items.Add(item);
            }
            item.VisibilityStatus = AttrType.Visibility.Visible;
            item.Update(-1);
            return item;
        }

        public void Close(string id)
        {
            WorkspaceItem item = Find(id) as WorkspaceItem;
            if (item != null) item.VisibilityStatus = AttrType.Visibility.Collapsed;
        }

        public void SaveOpeningWorkspacesId()
        {
            saved.Clear();
            saved.AddRange(items.Where(i => i.VisibilityStatus == AttrType.Visibility.Visible).Select(i => i.Id));
        }

        public void OpenSavedWorkspace()
        {
            foreach (string id in saved.ToList()) Open(id);
        }

        /// <summary>The panes floating in windows of their own; the stand-in docks every pane.</summary>
        public List<System.Windows.FrameworkElement> GetFloatingWorkspaces() { return new List<System.Windows.FrameworkElement>(); }

        private Delegate wpfEdgeDragStart;
        public event System.Windows.Input.MouseEventHandler EdgeDragStart { add { wpfEdgeDragStart = Delegate.Combine(wpfEdgeDragStart, value); } remove { wpfEdgeDragStart = Delegate.Remove(wpfEdgeDragStart, value); } }
        private Delegate wpfEdgeDragEnd;
        public event System.Windows.Input.MouseEventHandler EdgeDragEnd { add { wpfEdgeDragEnd = Delegate.Combine(wpfEdgeDragEnd, value); } remove { wpfEdgeDragEnd = Delegate.Remove(wpfEdgeDragEnd, value); } }

        public void CloseAllWorkspaces()
        {
            foreach (WorkspaceItem item in items.ToList()) item.Dispose();
            items.Clear();
            if (Changed != null) Changed();
        }
    }
}
