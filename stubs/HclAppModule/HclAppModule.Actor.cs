// Stand-in for the native spreadsheet engine's application module (HclAppModule): what the ribbon actors ask of the
// engine. Values set are kept and read back; anything else answers a neutral value.
using System.Collections.Generic;
using HncParameterSetModule;

namespace HclAppModule
{
    public partial class HclDocProxy
    {
        /// <summary>The number types of the format combo, in its order, each with its default code.</summary>
        private static readonly string[] defValueFormats =
        {
            "General", "0.00", "\"$\"#,##0.00", "_-\"$\"* #,##0.00_-;-\"$\"* #,##0.00_-;_-\"$\"* \"-\"??_-;_-@_-", "yyyy-mm-dd",
            "dddd, mmmm d, yyyy", "h:mm:ss AM/PM", "0.00%", "# ?/?", "0.00E+00"
        };

        /// <summary>The default code of a number type: general, number, currency, accounting, short date, long date, time, percentage, fraction, scientific.</summary>
        public string GetDefValueFormat(int type) { return type >= 0 && type < defValueFormats.Length ? defValueFormats[type] : "General"; }
        public void OnFormatObject(HncParameterSet set, bool preview) { SetValue("FormatObject", set); }
        public void SetCurrentBorderType(int type) { SetValue("CurrentBorderType", type); }
        public void SetCustomTextObject(bool value) { SetValue("CustomTextObject", value ? Hnc.Controls.Widgets.TriState.True : Hnc.Controls.Widgets.TriState.False); }
        public void SetOverflowTextObject(bool value) { SetValue("OverflowTextObject", value ? Hnc.Controls.Widgets.TriState.True : Hnc.Controls.Widgets.TriState.False); }
    }

    public partial class HclFrameProxy
    {
        /// <summary>The bars' flags are the application's properties 30 (formula bar) and 31 (status bar).</summary>
        public bool SetEqBarVisibleFlag(bool visible) { HclEngineProxy.GetInstance().GetAppProperty().SetValue("30", visible); return true; }
        public bool SetStatusBarVisibleFlag(bool visible) { HclEngineProxy.GetInstance().GetAppProperty().SetValue("31", visible); return true; }
    }

    public partial class UIHelper
    {
        private readonly HclFrameProxy frame;

        /// <summary>The helper of a frame: what it tells of the document is the frame's document's.</summary>
        public UIHelper(HclFrameProxy frame) { this.frame = frame; }

        private T GetDocValue<T>(string key) { HclDocProxy doc = frame == null ? null : frame.GetDocProxy(); return doc == null ? default(T) : doc.GetValue<T>(key); }

        public void SetUserCatalogOpenStatus(int index, bool open) { SetValue("UserCatalogOpenStatus[" + index + "]", open); }
        public uint GetGeometryShapeType(int groupIndex, int itemIndex) { return (uint)(groupIndex * 100 + itemIndex); }
        /// <summary>The group and item of the shape being added; (-1, -1) when none is.</summary>
        public KeyValuePair<int, int> GetCurrentAddShapeUIIndex() { return GetValue<KeyValuePair<int, int>?>("CurrentAddShape") ?? new KeyValuePair<int, int>(-1, -1); }
        /// <summary>Runs the action with the zoom chosen in the combo (the selected item's caption, or the text typed, in percent) on the frame's document.</summary>
        public bool OnComboBoxSelChange(int actionId, Hnc.Controls.Widgets.Combo combo)
        {
            Hnc.Controls.Data item = combo.GetItemAt(combo.SelectedIndex);
            string text = item != null ? item.Caption : combo.Text;
            int zoom;
            if (text == null || !int.TryParse(text.Trim().TrimEnd('%'), out zoom)) return false;
            HncParameterSet set = new HncParameterSet(1081);
            set.SetUInt(16385, 9, zoom);
            return HclActionManager.GetInstance().ExecuteAction(frame == null ? null : frame.GetMarker(), actionId, set);
        }
        public HncParameterSet GetFontFaceNameSet(string face) { HncParameterSet set = new HncParameterSet(0); set.SetString(0, face); return set; }
        /// <summary>A fresh workbook's page-margin presets: name, and margins top, bottom, left, right, header, footer in cm.</summary>
        internal static readonly KeyValuePair<string, double[]>[] PageMargins =
        {
            new KeyValuePair<string, double[]>("Normal", new[] { 1.91, 1.91, 1.78, 1.78, 0.76, 0.76 }),
            new KeyValuePair<string, double[]>("Wide", new[] { 2.54, 2.54, 2.54, 2.54, 1.27, 1.27 }),
            new KeyValuePair<string, double[]>("Narrow", new[] { 1.91, 1.91, 0.64, 0.64, 0.76, 0.76 }),
            new KeyValuePair<string, double[]>("Custom", new[] { 2.5, 2.5, 2.0, 2.0, 1.0, 1.0 })
        };

        /// <summary>The preset's set: its index (item 0) and margins (items 1-6, in cm, in the order of the presets).</summary>
        public HncParameterSet GetPageMarginSet(int index)
        {
            if (index < 0 || index >= PageMargins.Length) return null;
            HncParameterSet set = new HncParameterSet(0);
            set.SetInt(0, index);
            for (int i = 0; i < 6; i++) set.SetFloat(i + 1, PageMargins[index].Value[i]);
            return set;
        }
        /// <summary>The brush last shown of a brush type (item 0xA002 of a brush set), of lines (pen) or fills, of text or shapes.</summary>
        public HncParameterSet GetRecentBrush(int type, bool pen, bool text) { return GetValue<HncParameterSet>("RecentBrush[" + type + "," + pen + "," + text + "]"); }



        public string[] GetProductInfo() { return new[] { string.Empty, string.Empty, string.Empty, string.Empty }; }

        /// <summary>Undoes (or redoes) the count of steps chosen in the list, by the action.</summary>
        public void UndoRedo(int count, int index, int actionId)
        {
            HncParameterSet set = new HncParameterSet(actionId);
            set.SetInt(0, count);
            HclActionManager.GetInstance().ExecuteAction(null, actionId, set);
        }
    }
}
