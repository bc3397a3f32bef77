// Stand-in for the maker's UI framework (Hnc.Controls.Widgets): widgets keep their state (enabled, checked, items,
// selection, text) and run their command's actor when used.
using System;
using System.Collections.Generic;
using System.Linq;
using Hnc.Controls.Views;

namespace Hnc.Controls.Widgets
{
    public enum ResizeType { None, WidthFix, HeightFix }

    /// <summary>
    /// A widget bound to a command. Widgets override nothing of View (View does their update and disposal), so
    /// that they load where WPF's assemblies are absent.
    /// </summary>
    public partial class Widget : View
    {
        private Command commandRef;

        public Widget(Engine engine) : base(engine) { }

        public Command CommandRef
        {
            get { return commandRef; }
            set
            {
                commandRef = value;
                if (Engine != null && Engine.UpdaterManager != null) Engine.UpdaterManager.Register(this);
            }
        }

        public event EventHandler Commanding;

        /// <summary>Uses the widget: raises Commanding and runs its command's actor.</summary>
        public virtual bool Execute() { return Execute(EventArgs.Empty); }

        /// <summary>How the widget starts its command (the UX node's commandType; a list starts it as List).</summary>
        public CommandType CommandType { get; set; }

        /// <summary>Uses the widget in the way the arguments name (e.g. a double click), with the data they add.</summary>
        public virtual bool Execute(EventArgs e)
        {
            if (Commanding != null) Commanding(this, e);
            if (CommandRef == null || Engine == null) return false;
            ViewEventArgs viewArgs = e as ViewEventArgs;
            return Engine.ActorManager.Run(CommandRef.Name, null, this, CommandType, viewArgs != null ? viewArgs.AddedDatas.ToArray() : MenuDatas());
        }

        /// <summary>The data of the context menu the widget is an item of, or null.</summary>
        private object[] MenuDatas()
        {
            View menu = Parent;
            while (menu != null && !(menu is ContextMenu)) menu = menu.Parent;
            return menu == null ? null : ((ContextMenu)menu).AddedDatas;
        }

        /// <summary>A number widget's element: a text box that shows the number; Enter sets the number typed and uses the widget.</summary>
        protected void ShowAsNumberBox()
        {
            INumberEditable number = (INumberEditable)this;
            NativeImplFactory = () =>
            {
                System.Windows.Controls.TextBox box = new System.Windows.Controls.TextBox { MinWidth = 40 };
                box.KeyDown += (s, e) =>
                {
                    double value;
                    if (e.Key != System.Windows.Input.Key.Enter || !double.TryParse(box.Text, out value)) return;
                    number.Value = value;
                    Execute();
                };
                return box;
            };
            NativeImplState = element => ((System.Windows.Controls.TextBox)element).Text = number.Value.ToString();
        }

        /// <summary>A widget's element as a drop-down of choices (see NewDropDown).</summary>
        protected void ShowAsDropDown(Func<IEnumerable<object>> items, Action<int> pick)
        {
            NativeImplFactory = () => NewDropDown(items, pick);
        }

        /// <summary>While on, the code itself shows choices on the widget's drop-down: what it selects there is no pick.</summary>
        protected bool showingChoices;

        /// <summary>
        /// A drop-down of choices: a combo box whose items are read each time it opens (after DropDownOpened); picking
        /// one hands its index to pick and uses the widget.
        /// </summary>
        protected System.Windows.Controls.ComboBox NewDropDown(Func<IEnumerable<object>> items, Action<int> pick)
        {
            System.Windows.Controls.ComboBox box = new System.Windows.Controls.ComboBox { MinWidth = 40 };
            box.DropDownOpened += (s, e) =>
            {
                OpenDropDown();
                showingChoices = true;
                box.ItemsSource = items().ToList();
                showingChoices = false;
            };
            box.SelectionChanged += (s, e) =>
            {
                if (showingChoices || !box.IsDropDownOpen || box.SelectedIndex < 0) return;
                pick(box.SelectedIndex);
                Execute();
            };
            return box;
        }

        public event EventHandler ExecuteContextMenu;
        public event EventHandler DropDownOpened;

        /// <summary>
        /// The user right-clicks the widget on the target (the widget itself or the one in it under the pointer):
        /// ExecuteContextMenu, the widget's own and the one for its id, with the target as its data.
        /// </summary>
        public void RightClick(Widget target)
        {
            ViewEventArgs e = new ViewEventArgs(new object[] { target });
            if (ExecuteContextMenu != null) ExecuteContextMenu(this, e);
            RaiseFrameEvent("ExecuteContextMenu", e);
        }

        /// <summary>The user opens the widget's drop-down: DropDownOpened, the widget's own and the one for its id.</summary>
        public void OpenDropDown()
        {
            if (DropDownOpened != null) DropDownOpened(this, EventArgs.Empty);
            RaiseFrameEvent("DropDownOpened", EventArgs.Empty);
        }
    }

    public partial class MenuItemBase : Widget
    {
        public MenuItemBase(Engine engine) : base(engine) { }
        public bool IsSelected { get; set; }
        public void UnSelect() { IsSelected = false; }
    }

    public partial class Button : MenuItemBase
    {
        private bool? isChecked;

        public Button(Engine engine) : base(engine)
        {
            NativeImplFactory = NewNative;
            NativeImplState = element => ShowItem((System.Windows.Controls.MenuItem)element);
        }

        public bool? IsChecked { get { return isChecked; } set { isChecked = value; ShowNative(); } }

        /// <summary>
        /// The WPF item that shows the button, made when first asked for; a click uses the button, and the opening of
        /// its drop-down (the items of the buttons in it) is the button's.
        /// </summary>
        private object NewNative()
        {
            System.Windows.Controls.MenuItem item = new System.Windows.Controls.MenuItem { ToolTip = ToolTip };
            item.Click += (s, e) => { if (e.OriginalSource == item) Execute(); };
            item.SubmenuOpened += (s, e) => { if (e.OriginalSource == item) OpenSubmenu(); };
            return item;
        }

        /// <summary>The caption (the id when it has none) and the check.</summary>
        private void ShowItem(System.Windows.Controls.MenuItem item)
        {
            item.Header = Caption ?? Id;
            item.IsChecked = IsChecked == true;
        }
    }

    /// <summary>A text; its element shows it.</summary>
    public partial class Label : Widget
    {
        public Label(Engine engine) : base(engine)
        {
            NativeImplFactory = () => new System.Windows.Controls.TextBlock();
            NativeImplState = element => ((System.Windows.Controls.TextBlock)element).Text = Caption;
        }
    }

    /// <summary>A check box: used by its user, it flips before its command runs.</summary>
    public partial class Check : Button
    {
        public Check(Engine engine) : base(engine) { }

        public override bool Execute(EventArgs e)
        {
            IsChecked = IsChecked != true;
            return base.Execute(e);
        }
    }

    /// <summary>A list of items with one selected.</summary>
    public partial class List : Widget
    {
        public List(Engine engine) : base(engine)
        {
            ItemsSource = null;
            CommandType = CommandType.List;
            NativeImplFactory = NewNative;
            NativeImplState = ShowSelection;
        }

        /// <summary>
        /// The drop-down list that shows the items (an item with no caption by its number) and the selected one, read
        /// again each time it opens (after DropDownOpened); picking one selects it and uses the list, a double click
        /// uses it as "MouseDoubleClick", a key pressed is the list's KeyDown, and a right-click marks the item under
        /// the pointer as the one used (ExecuteIndex).
        /// </summary>
        private object NewNative()
        {
            System.Windows.Controls.ComboBox box = NewDropDown(Captions, i => SelectedIndex = i);
            box.DropDownOpened += (s, e) => ShowNative();
            box.MouseDoubleClick += (s, e) => Execute(new ViewEventArgs("MouseDoubleClick"));
            box.KeyDown += (s, e) => { if (keyDown != null) ((System.Windows.Input.KeyEventHandler)keyDown)(this, e); };
            box.MouseRightButtonUp += (s, e) =>
            {
                System.Windows.DependencyObject item = System.Windows.Controls.ItemsControl.ContainerFromElement(box, (System.Windows.DependencyObject)e.OriginalSource);
                ExecuteIndex = item == null ? -1 : box.ItemContainerGenerator.IndexFromContainer(item);
            };
            return box;
        }

        /// <summary>What the element shows of each item: its caption, or its number when it has none.</summary>
        private IEnumerable<object> Captions() { return Items.Select((d, i) => (object)(d.Caption ?? (i + 1).ToString())); }

        /// <summary>
        /// Shows the items (made anew only when they changed) and the selected one; a combo with none selected shows
        /// its text, else the caption of its none-editable text.
        /// </summary>
        private void ShowSelection(object element)
        {
            System.Windows.Controls.ComboBox box = (System.Windows.Controls.ComboBox)element;
            List<object> captions = Captions().ToList();
            Combo combo = this as Combo;
            showingChoices = true;
            try
            {
                if (!(box.ItemsSource is List<object> && captions.SequenceEqual((List<object>)box.ItemsSource))) box.ItemsSource = captions;
                box.SelectedIndex = SelectedIndex;
                if (combo != null && SelectedIndex < 0) box.Text = combo.Text ?? (combo.NoneEditableText == null ? null : combo.NoneEditableText.Caption);
            }
            finally { showingChoices = false; }
        }

        /// <summary>The items: those of the list's data source.</summary>
        public List<Data> Items { get { return itemsSource.Items; } }

        private int selectedIndex = -1;

        /// <summary>The item selected, shown on the element; selecting an item of a combo makes its text the item's caption.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                if (this is Combo && SelectedItem != null) ((Combo)this).Text = SelectedItem.Caption;
                ShowNative();
            }
        }

        /// <summary>The data source whose items the list shows; setting none gives the list an empty one of its own.</summary>
        public DataSource ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value ?? new DataSource(Engine); }
        }
        private DataSource itemsSource;

        /// <summary>Selecting an item also focuses it.</summary>
        public bool ChangeSelectAsFocus { get; set; }

        private Delegate keyDown;
        public event System.Windows.Input.KeyEventHandler KeyDown { add { keyDown = Delegate.Combine(keyDown, value); } remove { keyDown = Delegate.Remove(keyDown, value); } }
    }

    public interface IEventLocker
    {
        bool IsEventLock { get; set; }
    }

    /// <summary>An editable text that the framework's edit context menu works on.</summary>
    public interface IContextMenuable
    {
        string Text { get; set; }
        int SelectionStart { get; }
        int SelectionLength { get; }
        string SelectedText { get; set; }
        int MaxLength { get; }
        bool IsNumeric { get; set; }
        bool IsEditable { get; set; }
        void Select(int start, int length);
        System.Windows.FrameworkElement GetNativeCommandTarget();
    }
}

namespace Hnc.Controls.Widgets
{
    public partial class MenuItemBase
    {
        public Image Image { get; set; }
    }

    public partial class Button
    {
        public string ToolTip { get; set; }
        public bool IsSubmenuOpen { get; set; }
        public bool IsClearedForMeasure { get; set; }
        public ResizeType SubmenuResizeType { get; set; }
        private Delegate wpfSubmenuOpened;
        public event System.Windows.RoutedEventHandler SubmenuOpened { add { wpfSubmenuOpened = Delegate.Combine(wpfSubmenuOpened, value); } remove { wpfSubmenuOpened = Delegate.Remove(wpfSubmenuOpened, value); } }

        public void OpenSubmenu()
        {
            IsSubmenuOpen = true;
            if (wpfSubmenuOpened != null) ((System.Windows.RoutedEventHandler)wpfSubmenuOpened)(this, null);
        }
    }

    public partial class List
    {
        private string noListText;

        public int ItemsCount { get { return Items.Count; } }
        public Data SelectedItem { get { return SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null; } }
        public string NoListText { get { return Items.Count == 0 ? noListText : null; } }

        public void AddItem(Data item) { Items.Add(item); }
        public void InsertItem(int index, Data item) { Items.Insert(index, item); }

        public void RemoveAll()
        {
            Items.Clear();
            SelectedIndex = -1;
        }

        public void SetNoList(string text) { noListText = text; }
    }

    public enum TreeViewItemStyle { Normal, CheckBox, TreeViewItemStyle_Field }

    /// <summary>A tree of items; its element holds its items' elements, one under another.</summary>
    public partial class TreeView : Widget
    {
        public TreeView(Engine engine) : base(engine)
        {
            NativeImplFactory = () => new System.Windows.Controls.StackPanel();
            NativeImplState = ShowItems;
        }

        public List<TreeViewItem> TreeItems { get; } = new List<TreeViewItem>();

        public void InsertItem(int index, TreeViewItem item)
        {
            TreeItems.Insert(index, item);
            item.TreeView = this;
            ShowNative();
        }

        public void RemoveAllItem()
        {
            TreeItems.Clear();
            ShowNative();
        }

        private void ShowItems(object element)
        {
            System.Windows.Controls.StackPanel panel = (System.Windows.Controls.StackPanel)element;
            panel.Children.Clear();
            foreach (TreeViewItem item in TreeItems) panel.Children.Add(item.GetNativeImpl());
        }
    }

    public partial class TreeViewItem : Button
    {
        public TreeViewItem(Engine engine) : base(engine) { }
        public TreeViewItemStyle Style { get; set; }
        public object Content { get; set; }

        /// <summary>Used by its user, an item with a check box flips before it runs, as a check does.</summary>
        public override bool Execute(EventArgs e)
        {
            if (Style != TreeViewItemStyle.Normal) IsChecked = IsChecked != true;
            return base.Execute(e);
        }
    }

    /// <summary>A view whose text can be set, such as a status-bar label.</summary>
    public interface ITextable
    {
        string Text { get; set; }
    }

    public partial class Label : ITextable
    {
        public string Text { get { return Caption; } set { Caption = value; } }
    }
}
