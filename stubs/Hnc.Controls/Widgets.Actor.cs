// Stand-in for the maker's UI framework (Hnc.Controls.Widgets): the widgets that ribbon commands are run from (tabs,
// combos, colour buttons and pickers, galleries, sliders, ...). They keep their state; nothing is drawn.
using System.Collections.Generic;

namespace Hnc.Controls
{
    /// <summary>A colour as a widget holds it (ARGB).</summary>
    public partial class ColorInfo
    {
        public ColorInfo(uint argb) { Argb = argb; }
        public uint Argb { get; set; }
    }
}

namespace Hnc.Controls.Widgets
{
    public interface ICheckable { bool? IsChecked { get; set; } }

    /// <summary>A widget with one chosen item.</summary>
    public interface ISelectEditable
    {
        string Id { get; }
        int SelectedIndex { get; set; }
    }

    /// <summary>A gallery of several groups: the item used (ExecuteIndex) and the selection.</summary>
    public interface IMultiSelectEditable
    {
        string Id { get; }
        int ExecuteIndex { get; set; }
        List<int> SelectedIndexes { get; set; }
    }

    public interface ITextEditable { string Text { get; set; } }

    /// <summary>A number box (spin, slider).</summary>
    public interface INumberEditable { double Value { get; set; } }

    public interface ISelectable { int SelectedIndex { get; set; } }

    public partial class Button : ICheckable { }

    public partial class List : ISelectEditable, IMultiSelectEditable, ISelectable
    {
        public Data GetItemAt(int index) { return index >= 0 && index < Items.Count ? Items[index] : null; }
        public int ExecuteIndex { get; set; } = -1;
        public List<int> SelectedIndexes { get; set; } = new List<int>();
    }

    public partial class Tab : Widget
    {
        public Tab(Engine engine) : base(engine) { }
        public int SelectedIndex { get; set; } = -1;
    }

    /// <summary>A list with an edit box: Text is what the box holds.</summary>
    public partial class Combo : List, ITextEditable
    {
        public Combo(Engine engine) : base(engine) { }
        public string Text { get; set; }
        public string EditingText { get { return Text; } set { Text = value; } }
        public bool IsEditing { get; set; }
        public bool IsFocused { get; private set; }
        public void Focus() { IsFocused = true; }
        public int GetItemIndex(string caption) { return Items.FindIndex(d => d.Caption == caption); }
        public void RemoveItemAt(int index) { Items.RemoveAt(index); }
    }

    public partial class SpinCombo : Combo, INumberEditable
    {
        public SpinCombo(Engine engine) : base(engine) { }
        public double Cur { get; set; }
        double INumberEditable.Value { get { return Cur; } set { Cur = value; } }
    }

    public partial class Slider : Widget, INumberEditable
    {
        public Slider(Engine engine) : base(engine) { }
        public double Value { get; set; }
    }

    public partial class ColorButton : Button
    {
        public ColorButton(Engine engine) : base(engine) { }
        public ColorInfo ColorInfo { get; set; }
    }

    public partial class ColorPicker : Widget
    {
        public ColorPicker(Engine engine) : base(engine) { }
        public ColorInfo CurrentColor { get; set; }
    }

    /// <summary>A gallery of symbols (characters).</summary>
    public partial class Symbol : Button
    {
        public Symbol(Engine engine) : base(engine) { }
        public SymbolItems Items { get; } = new SymbolItems();
        public int SelectedIndex { get; set; } = -1;
    }

    public partial class SymbolItems : List<string>
    {
        public string GetString(int index) { return index >= 0 && index < Count ? this[index] : null; }
    }

    /// <summary>A grid picker of rows and columns.</summary>
    public partial class RowCol : Widget
    {
        public RowCol(Engine engine) : base(engine) { }
        public int RowCount { get; set; }
        public int ColCount { get; set; }
    }

    public partial class WindowList : List
    {
        public WindowList(Engine engine) : base(engine) { }
        /// <summary>The id of the frame chosen.</summary>
        public string SelectedId { get; set; }
    }

    public partial class RecentFileList : List
    {
        public RecentFileList(Engine engine) : base(engine) { }
        public RecentFileItem SelectedData { get; set; }
        public System.IO.FileInfo CurrentFileInfo { get { return SelectedData == null ? null : new System.IO.FileInfo(SelectedData.PathName); } }
        public string CurrentWebFilePath { get { return SelectedData == null ? null : SelectedData.PathName; } }
    }

    /// <summary>A file of the recent list; IsNetffice when it is on the cloud drive.</summary>
    public partial class RecentFileItem
    {
        public string PathName { get; set; }
        public bool IsNetffice { get; set; }
    }

    public partial class UndoRedo : List
    {
        public UndoRedo(Engine engine) : base(engine) { }
    }

    public partial class Expander : Widget
    {
        public Expander(Engine engine) : base(engine) { }
        public bool IsExpand { get; set; }
    }
}

namespace Hnc.Controls.Panels
{
    /// <summary>A panel that lays its children in a line.</summary>
    public partial class Linear : Panel
    {
        public Linear(Engine engine) : base(engine) { }
    }
}

namespace Hnc.Controls
{
    public partial class Image : System.IDisposable
    {
        /// <summary>Writes the picture as PNG; the stand-in's images have no pixels, so nothing is written.</summary>
        public bool SavePng(string path) { return false; }
        public void Dispose() { }
    }
}

namespace Hnc.Controls.Views
{
    public partial class FrameWindow
    {
        public enum UpdatePriority { Min, Normal, Max }

        /// <summary>The priority of the last update asked for; the widgets update at idle time.</summary>
        public UpdatePriority? PendingUpdate { get; private set; }
        public void Update(UpdatePriority priority) { PendingUpdate = priority; }
        public bool IsActivated { get; private set; }
        public void ActivateFrame() { IsActivated = true; }
    }
}

namespace Hnc.Frame
{
    public delegate void ActorUpdateHandler(object sender);

    public partial class FrameEngine
    {
        /// <summary>Runs once after the next update of the widgets.</summary>
        public event ActorUpdateHandler actorUpdateHandler;
        public void SetActorUpdateHandler(ActorUpdateHandler handler) { actorUpdateHandler += handler; }
        /// <summary>The smart tools (a separate program) are not connected here.</summary>
        public bool GetEnableSmartTools() { return false; }
    }
}
