// Stand-in for the maker's UI framework (Hnc.Controls.Widgets): the widgets that dialogs find in their view files.
// They keep their state (text, rows, selection); using one raises Commanding. No widget overrides View (see Widget).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Hnc.Controls.Widgets
{
    /// <summary>A widget with one selected item.</summary>
    public interface ISelectable
    {
        string Id { get; }
        int SelectedIndex { get; set; }
    }

    /// <summary>A selectable widget that the user can also type into.</summary>
    public interface ISelectEditable : ISelectable
    {
        event EventHandler Commanding;
    }

    public partial class List : ISelectable { }

    /// <summary>A drop-down list.</summary>
    public partial class Combo : List, ISelectEditable
    {
        /// <summary>Its element: the list's drop-down, which also takes typed text (see TakeTyping).</summary>
        public Combo(Engine engine) : base(engine)
        {
            Func<object> newList = NativeImplFactory;
            NativeImplFactory = () => TakeTyping(newList());
        }
    }

    /// <summary>A one-line text box.</summary>
    public partial class Edit : Widget, ITextable
    {
        private string text = string.Empty;
        private Delegate textChanged;

        public Edit(Engine engine) : base(engine)
        {
            NativeImplFactory = NewNative;
            NativeImplState = element => ((System.Windows.Controls.TextBox)element).Text = Text;
        }

        /// <summary>Its element: a text box whose text is the edit's as it is typed; Enter sets the text and uses the edit.</summary>
        private object NewNative()
        {
            System.Windows.Controls.TextBox box = new System.Windows.Controls.TextBox { MinWidth = 60 };
            box.TextChanged += (s, e) => Text = box.Text;
            box.KeyDown += (s, e) =>
            {
                if (e.Key != System.Windows.Input.Key.Enter) return;
                Text = box.Text;
                Execute();
            };
            return box;
        }

        public event System.Windows.Controls.TextChangedEventHandler TextChanged
        {
            add { textChanged = Delegate.Combine(textChanged, value); }
            remove { textChanged = Delegate.Remove(textChanged, value); }
        }

        public string Text
        {
            get { return text; }
            set
            {
                string newText = value ?? string.Empty;
                if (newText == text) return;
                text = newText;
                ShowNative();
                if (textChanged != null) RaiseTextChanged();
            }
        }

        /// <summary>Kept apart from Text, so that Text runs where WPF's assemblies are absent.</summary>
        private void RaiseTextChanged() { ((System.Windows.Controls.TextChangedEventHandler)textChanged)(this, null); }

        public string SelectedText { get; set; } = string.Empty;
        public int CaretIndex { get; set; }
        public int MaxLength { get; set; }
    }

    public partial class Radio : Button
    {
        public Radio(Engine engine) : base(engine) { }
    }

    /// <summary>A button of a dialog (OK, Cancel, Next...).</summary>
    public partial class DialogButton : Button
    {
        public DialogButton(Engine engine) : base(engine) { }
    }

    /// <summary>A list of rows of columns, with one or more rows selected.</summary>
    public partial class ListView : Widget, ISelectable
    {
        private readonly List<object[]> rows = new List<object[]>();
        private Delegate itemDbClicked;
        private int selectedIndex = -1;
        /// <summary>Set while the rows and selection are shown, so that the element's own changes are no pick.</summary>
        private bool showingRows;

        public ListView(Engine engine) : base(engine)
        {
            NativeImplFactory = NewNative;
            NativeImplState = ShowRows;
        }

        /// <summary>
        /// Its element: a list with a column for each of the rows' columns. Rows picked by the user set SelectedIndex
        /// (and SelectedRows, in order, when several are picked) and use the list view; a double click on a row is
        /// ItemDbClicked.
        /// </summary>
        private object NewNative()
        {
            System.Windows.Controls.ListView list = new System.Windows.Controls.ListView
            {
                View = new System.Windows.Controls.GridView(),
                SelectionMode = System.Windows.Controls.SelectionMode.Extended,
                MinHeight = 60,
                MaxHeight = 240
            };
            list.SelectionChanged += (s, e) =>
            {
                if (showingRows || e.OriginalSource != list || list.SelectedIndex < 0) return;
                List<int> picked = Picked(list);
                if (list.SelectedIndex == SelectedIndex && picked.SequenceEqual(SelectedIndexes)) return;
                SelectedRows.Clear();
                if (picked.Count > 1) SelectedRows.AddRange(picked);
                SelectedIndex = list.SelectedIndex;
                Execute();
            };
            list.MouseDoubleClick += (s, e) =>
            {
                if (System.Windows.Controls.ItemsControl.ContainerFromElement(list, (System.Windows.DependencyObject)e.OriginalSource) != null) DoubleClick();
            };
            return list;
        }

        /// <summary>The rows selected on the element, in ascending order.</summary>
        private static List<int> Picked(System.Windows.Controls.ListView list)
        {
            return list.SelectedItems.Cast<object>().Select(row => list.Items.IndexOf(row)).OrderBy(i => i).ToList();
        }

        /// <summary>The rows, a column for each of their columns, and the selected rows (SelectedIndexes).</summary>
        private void ShowRows(object element)
        {
            System.Windows.Controls.ListView list = (System.Windows.Controls.ListView)element;
            System.Windows.Controls.GridView grid = (System.Windows.Controls.GridView)list.View;
            showingRows = true;
            try
            {
                int columns = rows.Count == 0 ? 0 : rows.Max(row => row.Length);
                while (grid.Columns.Count < columns)
                    grid.Columns.Add(new System.Windows.Controls.GridViewColumn { DisplayMemberBinding = new System.Windows.Data.Binding("[" + grid.Columns.Count + "]") });
                if (!list.Items.Cast<object>().SequenceEqual(rows))
                {
                    list.Items.Clear();
                    foreach (object[] row in rows) list.Items.Add(row);
                }
                List<int> selected = SelectedIndexes.Where(i => i >= 0 && i < rows.Count).ToList();
                if (!Picked(list).SequenceEqual(selected.OrderBy(i => i)))
                {
                    list.SelectedItems.Clear();
                    foreach (int i in selected) list.SelectedItems.Add(rows[i]);
                }
            }
            finally { showingRows = false; }
        }

        public event System.Windows.RoutedEventHandler ItemDbClicked
        {
            add { itemDbClicked = Delegate.Combine(itemDbClicked, value); }
            remove { itemDbClicked = Delegate.Remove(itemDbClicked, value); }
        }

        public int RowCount { get { return rows.Count; } }
        public int SelectedIndex { get { return selectedIndex; } set { selectedIndex = value; ShowNative(); } }
        public List<int> SelectedRows { get; } = new List<int>();

        /// <summary>The selected rows, or the selected row alone when no several rows were selected.</summary>
        public IList<int> SelectedIndexes
        {
            get { return SelectedRows.Count > 0 ? SelectedRows.ToList() : SelectedIndex >= 0 ? new List<int> { SelectedIndex } : new List<int>(); }
        }

        public void AddRow(object[] row) { rows.Add(row); ShowNative(); }
        public void ReplaceRow(object[] row, int index) { rows[index] = row; ShowNative(); }

        public void RemoveRow(int index)
        {
            rows.RemoveAt(index);
            SelectedRows.Remove(index);
            if (SelectedIndex >= rows.Count) SelectedIndex = rows.Count - 1;
            ShowNative();
        }

        public new void Clear()
        {
            rows.Clear();
            SelectedRows.Clear();
            SelectedIndex = -1;
        }

        public object GetItem(int row, int column, bool display)
        {
            return row >= 0 && row < rows.Count && column >= 0 && column < rows[row].Length ? rows[row][column] : null;
        }

        /// <summary>A double click on the selected row.</summary>
        public void DoubleClick() { if (itemDbClicked != null) ((System.Windows.RoutedEventHandler)itemDbClicked)(this, null); }
    }

    /// <summary>Tab pages, one selected.</summary>
    public partial class Tab : Widget, ISelectable
    {
        public Tab(Engine engine) : base(engine)
        {
            NativeImplFactory = NewNative;
            NativeImplState = ShowPages;
        }

        private int selectedIndex;

        public int SelectedIndex { get { return selectedIndex; } set { selectedIndex = value; ShowNative(); } }

        /// <summary>
        /// Its element: a tab control (in a border, so that the framework puts no child into it) whose pages hold its
        /// children's elements. A page picked by the user (mouse or keyboard, not the control's own first pick) sets
        /// SelectedIndex and uses the tab.
        /// </summary>
        private object NewNative()
        {
            System.Windows.Controls.TabControl tabs = new System.Windows.Controls.TabControl();
            tabs.SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource != tabs || tabs.SelectedIndex < 0 || tabs.SelectedIndex == SelectedIndex) return;
                if (!tabs.IsMouseOver && !tabs.IsKeyboardFocusWithin) return;
                SelectedIndex = tabs.SelectedIndex;
                Execute();
            };
            return new System.Windows.Controls.Border { Child = tabs };
        }

        /// <summary>A page for each child, headed by its caption (its id when it has none), shown while the child is; the selected page.</summary>
        private void ShowPages(object element)
        {
            System.Windows.Controls.TabControl tabs = (System.Windows.Controls.TabControl)((System.Windows.Controls.Border)element).Child;
            while (tabs.Items.Count < Children.Count)
                tabs.Items.Add(new System.Windows.Controls.TabItem { Content = Children[tabs.Items.Count].GetNativeImpl() });
            for (int i = 0; i < Children.Count; i++)
            {
                System.Windows.Controls.TabItem page = (System.Windows.Controls.TabItem)tabs.Items[i];
                page.Header = Children[i].Caption ?? Children[i].Id;
                page.Visibility = (System.Windows.Visibility)(int)Children[i].Visibility;
            }
            tabs.SelectedIndex = SelectedIndex < Children.Count ? SelectedIndex : -1;
        }
    }
}

namespace Hnc.Controls.Panels
{
    /// <summary>Panels of which one child is shown.</summary>
    public partial class TabPanel : Panel
    {
        public TabPanel(Engine engine) : base(engine) { }
        public int SelectedIndex { get; private set; }
        public void SelectChildPanel(int index) { SelectedIndex = index; }
    }
}
