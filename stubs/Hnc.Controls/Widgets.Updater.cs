// Stand-in for the maker's UI framework (Hnc.Controls.Widgets, Hnc.Controls.Panels): the widgets and panels that the
// updaters set (checks, spins, sliders, combos, colour buttons and pickers, tabs, grouping panels). They keep their state.
using System;
using System.Collections.Generic;
using System.Linq;
using Hnc.Controls.Views;

namespace Hnc.Controls.Widgets
{
    public interface ICheckable
    {
        bool? IsChecked { get; set; }
        bool IsEnabled { get; set; }
    }

    /// <summary>A number field; don't-care shows no number (a mixed selection).</summary>
    public interface INumberEditable
    {
        double Value { get; set; }
        bool IsDontCare { get; set; }
    }

    public interface IMultiSelectEditable
    {
        string Id { get; }
        int ExecuteIndex { get; set; }
        IList<int> SelectedIndexes { get; set; }
    }

    public enum TriState { False, True, Null }
    public enum ColorSchemeStyle { DarkBackground, LightText, LightBackground, DarkText, Accent1, Accent2, Accent3, Accent4, Accent5, Accent6 }
    public enum ColorInfoType { Argb, Scheme, PresetColor }
    public enum ColorEffectType { ColorClick }
    public enum ListItemStyle { TextStyle, ImageStyle }
    public enum ItemsAlignType { Row, Column }

    /// <summary>A colour: an ARGB value or an entry of a colour scheme, with its effects.</summary>
    public partial class ColorInfo
    {
        public ColorInfo(System.Windows.Media.Color color)
        {
            Argb = (uint)(color.A << 24 | color.R << 16 | color.G << 8 | color.B);
        }

        public ColorInfo(ColorSchemeStyle style) { Type = ColorInfoType.Scheme; SchemeStyle = style; }

        public ColorInfo(ColorInfo other)
        {
            Argb = other.Argb;
            Type = other.Type;
            SchemeStyle = other.SchemeStyle;
            ColorSchemeRef = other.ColorSchemeRef;
            if (other.ColorEffect != null) ColorEffect = new List<ColorEffectType>(other.ColorEffect);
        }

        public uint Argb { get; set; }
        public ColorInfoType Type { get; set; }
        public ColorSchemeStyle SchemeStyle { get; set; }
        public ColorScheme ColorSchemeRef { get; set; }
        public List<ColorEffectType> ColorEffect { get; set; }

        /// <summary>An item of a drop-down that shows the colour: the text on the colour (a scheme entry's on none).</summary>
        internal object NewItem(string text)
        {
            System.Windows.Controls.ComboBoxItem item = new System.Windows.Controls.ComboBoxItem { Content = text };
            if (Type != ColorInfoType.Scheme)
                item.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(Argb >> 24), (byte)(Argb >> 16), (byte)(Argb >> 8), (byte)Argb));
            return item;
        }
    }

    public partial class ColorScheme
    {
        /// <summary>The engine's set of the scheme's colours.</summary>
        public HncParameterSetModule.HncParameterSet Set { get; set; }
    }

    public partial class GradientStopData
    {
        public GradientStopData(ColorInfo colorInfo, double offset) { ColorInfo = colorInfo; Offset = offset; }
        public ColorInfo ColorInfo { get; set; }
        public double Offset { get; set; }
        public float Alpha { get; set; }
    }

    public partial class Button : ICheckable
    {
        public bool IsElipsis { get; set; }
        public int HeightMeasureResets { get; private set; }
        public void ResetHeightMeasure() { HeightMeasureResets++; }
    }

    public partial class ColorButton : Button, IEventLocker
    {
        public ColorButton(Engine engine) : base(engine) { }
        public ColorInfo ColorInfo { get; set; }
        public bool IsEventLock { get; set; }
    }

    public partial class ColorPicker : Widget
    {
        /// <summary>The picker's own standard colours: a row of common colours (ARGB).</summary>
        private static readonly uint[] StandardColors =
        {
            0xFF000000, 0xFFFFFFFF, 0xFF808080, 0xFFC00000, 0xFFFF0000, 0xFFFFC000, 0xFFFFFF00,
            0xFF92D050, 0xFF00B050, 0xFF00B0F0, 0xFF0070C0, 0xFF002060, 0xFF7030A0
        };

        /// <summary>
        /// Its element: a drop-down of its standard colours, then the palette set on it, then the recent colours; a pick
        /// is the current colour, used.
        /// </summary>
        public ColorPicker(Engine engine) : base(engine)
        {
            List<ColorInfo> shown = new List<ColorInfo>();
            ShowAsDropDown(() =>
            {
                shown = StandardColors.Select(ColorInfo.FromArgb).Concat(DefaultPaletteColors ?? new ColorInfo[0]).Concat(RecentColors ?? new List<ColorInfo>()).ToList();
                return shown.Select(c => c.NewItem(c.Type == ColorInfoType.Scheme ? c.SchemeStyle.ToString() : "#" + c.Argb.ToString("X8")));
            }, i => CurrentColor = shown[i]);
        }
        public ColorScheme ColorScheme { get; set; }
        public ColorInfo CurrentColor { get; set; }
        public List<ColorInfo> RecentColors { get; set; }
        public ColorInfo[] DefaultPaletteColors { get; private set; }
        public void SetDefaultPaletteColors(ColorInfo[] colors) { DefaultPaletteColors = colors; }
    }

    public partial class Spin : Widget, INumberEditable
    {
        public Spin(Engine engine) : base(engine) { ShowAsNumberBox(); }
        private double value;
        public double Value { get { return value; } set { this.value = value; IsDontCare = false; ShowNative(); } }
        public bool IsDontCare { get; set; }
        public double Max { get; set; } = double.MaxValue;
    }

    public partial class Slider : Widget, INumberEditable
    {
        public Slider(Engine engine) : base(engine) { ShowAsNumberBox(); }
        private double value;
        public double Value { get { return value; } set { this.value = value; IsDontCare = false; ShowNative(); } }
        public bool IsDontCare { get; set; }
    }

    public partial class GradationSlider : Widget
    {
        /// <summary>Its element: a drop-down of its stops (position in percent, on the stop's colour); a pick is the selected stop, used.</summary>
        public GradationSlider(Engine engine) : base(engine)
        {
            ShowAsDropDown(() => (GradientStops ?? new GradientStopData[0]).Select(stop =>
            {
                string text = (stop.Offset * 100).ToString("0") + "%";
                return stop.ColorInfo == null ? text : stop.ColorInfo.NewItem(text);
            }), i => SelectedGradientStopIndex = i);
        }
        public GradientStopData[] GradientStops { get; private set; }
        public int SelectedGradientStopIndex { get; set; }
        public int MaxGradientStops { get; set; } = 10;
        public int MinGradientStops { get; set; } = 2;
        public int GetSelectedGradientStopIndex() { return SelectedGradientStopIndex; }
        public void SetGradientStopsData(GradientStopData[] stops) { GradientStops = stops; }
    }

    public partial class List : ISelectEditable
    {
        public ItemsAlignType ItemsAlign { get; set; }
        public ListItemStyle Style { get; set; }
        public int ColCount { get; set; }
        public int RowCount { get; set; }
        public Data GetItemAt(int index) { return index >= 0 && index < Items.Count ? Items[index] : null; }
        public void RemoveItemAt(int index) { Items.RemoveAt(index); }
    }

    public partial class Combo : List, IEventLocker
    {
        public bool IsEventLock { get; set; }
        /// <summary>The text shown when no item is selected and the combo has no text of its own.</summary>
        public Data NoneEditableText { get; private set; }
        public void SetNoneEditableText(Data data) { NoneEditableText = data; ShowNative(); }
        public int GetItemData(int index) { Data data = GetItemAt(index); return data != null && data.Tag is int ? (int)data.Tag : -1; }
    }

    public partial class SpinCombo : Combo, INumberEditable
    {
        public SpinCombo(Engine engine) : base(engine) { ShowAsNumberBox(); }
        private double value;
        public double Value { get { return value; } set { this.value = value; IsDontCare = false; ShowNative(); } }
        public bool IsDontCare { get; set; }
        public double Cur { get { return Value; } set { Value = value; } }
        public Hnc.Controls.Native.UnitType BaseUnit { get; set; }
        public double Ratio { get; set; } = 1;
    }

    public partial class TabItem : Button { public TabItem(Engine engine) : base(engine) { } }

    public partial class Separator : Widget { public Separator(Engine engine) : base(engine) { } }

    /// <summary>The recently used symbols.</summary>
    public partial class SymbolItems : IDisposable
    {
        private readonly List<string> symbols;
        public SymbolItems(Engine engine, List<string> symbols) { this.symbols = symbols; }
        public int Count { get { return symbols.Count; } }
        public void Dispose() { }
    }

    public partial class Symbol : Widget
    {
        /// <summary>Its element: a drop-down of its symbols; a pick is the selected one, used.</summary>
        public Symbol(Engine engine) : base(engine)
        {
            ShowAsDropDown(() => Enumerable.Range(0, Items == null ? 0 : Items.Count).Select(i => (object)Items.GetString(i)), i => SelectedIndex = i);
        }
        public SymbolItems Items { get; set; }
        public int SelectedIndex { get; set; }
    }

    /// <summary>The list of the open document windows, by title.</summary>
    public partial class WindowList : List
    {
        public WindowList(Engine engine) : base(engine) { }
        public Dictionary<string, FrameWindow> Windows { get; private set; }
        /// <summary>The windows by id; they are the list's items.</summary>
        public void SetWindowList(Dictionary<string, FrameWindow> windows)
        {
            Windows = windows;
            RemoveAll();
            foreach (string id in windows.Keys) AddItem(new Data(id));
        }
    }

    public partial class Widget
    {
        public bool IsVisible { get { return Visibility == AttrType.Visibility.Visible; } }
    }

    public partial class TreeViewItem
    {
        public TreeView TreeView { get; set; }
    }

    public partial class TreeView
    {
        public int GetItemIndex(TreeViewItem item) { return TreeItems.IndexOf(item); }
    }
}

namespace Hnc.Controls.Panels
{
    using Hnc.Controls.Widgets;

    public partial class Linear : Panel
    {
        public Linear(Engine engine) : base(engine) { }
        public int Count { get { return Children.Count; } }
    }

    public partial class Grid : Panel { public Grid(Engine engine) : base(engine) { } }

    public partial class GroupBox : Panel { public GroupBox(Engine engine) : base(engine) { } }

    public partial class Expander : Panel
    {
        private List child;

        public Expander(Engine engine) : base(engine) { }

        /// <summary>The list the expander holds: setting it puts that list in place of the one before.</summary>
        public List Child
        {
            get { return child; }
            set
            {
                if (child != null) Remove(child);
                child = value;
                Add(value);
            }
        }
        public bool IsExpand { get; set; }
    }

    public partial class Scroll : Panel
    {
        public Scroll(Engine engine) : base(engine) { }
        public int? DefaultHeight { get; set; }
    }
}

namespace Hnc.Controls.Widgets
{
    /// <summary>The undo or redo drop-down: the actions that can be undone or redone.</summary>
    public partial class UndoRedo : Widget
    {
        private readonly List<string> items = new List<string>();

        /// <summary>Its element: a drop-down of its steps; a pick is how many are chosen (SelectedIndex), used.</summary>
        public UndoRedo(Engine engine) : base(engine) { ShowAsDropDown(() => items.Cast<object>(), i => SelectedIndex = i); }
        public List<string> GetImpl() { return items; }
        public void AddItem(string item) { items.Add(item); }
    }

    public partial class Progress : Widget { public Progress(Engine engine) : base(engine) { } }

    public partial class List
    {
        public List(Engine engine, DataSource source) : this(engine) { ItemsSource = source; }
    }
}
