// Stand-in for the maker's office layer (Hnc.Office): the dictionary view of the search pane, and the unit and
// parameter-set conversions that the updaters use.
using System;
using Hnc.Controls;

namespace Hnc.Office.Controls.Widgets
{
    [Flags]
    public enum DicCtrlViewStyle { None = 0, ChangeType = 1, Meaning = 2, DicIdiom = 4, ExamSentence = 8, Derivative = 16, Reference = 32 }

    public partial class DicCtrl : Hnc.Controls.Widgets.Widget
    {
        public DicCtrl(Engine engine) : base(engine) { NativeImplFactory = NewNative; }
    }
}

namespace Hnc.Office.Controls.Widgets
{
    public partial class DicCtrl
    {
        /// <summary>The dictionaries the view searches, set by the program (with its colours and fonts).</summary>
        public HncOfficeModule.DicManagerProxy DicManager { get; set; }
        /// <summary>The selected text of the result.</summary>
        public System.Windows.Documents.TextSelection Selection { get { return ((System.Windows.Controls.RichTextBox)GetNativeImpl()).Selection; } }
    }

    public partial class FontNameCombo
    {
        public bool IsDropDownOpen { get; set; }
        private string text;
        public string Text { get { return text; } set { text = value; ShowNative(); } }
        public int TypeIcon { get; private set; }
        public void SetTypeIcon(int type) { TypeIcon = type; }
    }
}

namespace Hnc.Office.Controls
{
    public partial class CultureFontManager
    {
        public System.Windows.Media.FontFamily GetFontFamily(string name) { return new System.Windows.Media.FontFamily(name); }
    }
}

namespace Hnc.Office.Util
{
    using System.Linq;
    using HncParameterSetModule;
    using Hnc.Controls.Widgets;

    /// <summary>Colours to and from the engine's colour sets (item 0x4001: the ARGB value); a colour scheme keeps its set.</summary>
    public static partial class ParameterSetUtil
    {
        public static ColorInfo ToColorInfo(this HncParameterSet set)
        {
            return set == null ? null : ColorInfo.FromArgb((uint)set.GetUInt(0x4001));
        }

        public static ColorScheme ToColorScheme(this HncParameterSet set) { return set == null ? null : new ColorScheme { Set = set.Clone() }; }

        public static HncParameterSet ToColorSchemeParameterSet(ColorScheme scheme) { return scheme == null || scheme.Set == null ? null : scheme.Set.Clone(); }
    }

    public enum Emu { Length }

    /// <summary>A unit of the engine's lengths: EMU have 914400 to the inch.</summary>
    public partial class Unit
    {
        public int Dpi { get; private set; }
        public static Unit Create(Emu kind) { return new Unit { Dpi = 914400 }; }
    }

    public static partial class UnitConverter
    {
        public static float LogicalToCm(float value, float dpi) { return value / dpi * 2.54f; }
    }

    public static partial class NvPrUtil
    {
        /// <summary>Whether the flag item of the non-visual property set is on.</summary>
        public static bool GetCheck(HncParameterSet set, int id) { return set != null && set.GetInt(id) != 0; }
    }

    /// <summary>The widgets that add-ons put on the ribbon: updated from their add-on action.</summary>
    public static partial class FrameAutomationUtil
    {
        public static bool IsUpdateWiget(Hnc.Controls.Widgets.Widget widget) { return widget != null; }
        public static void SetImage(Hnc.Controls.Widgets.Widget widget, int actionId) { }
        public static void UpdateUI(Hnc.Controls.Widgets.Widget widget, int actionId) { }
    }
}
