// Stand-in for the native spreadsheet engine's application module (HclAppModule): what the ribbon actors ask of the
// engine. Values set are kept and read back; anything else answers a neutral value.
using System.Collections.Generic;
using HncParameterSetModule;

namespace HclAppModule
{
    public partial class HclDocProxy
    {
        public string GetDefValueFormat(int type) { return GetValue<string>("DefValueFormat[" + type + "]") ?? "General"; }
        public void OnFormatObject(HncParameterSet set, bool preview) { SetValue("FormatObject", set); }
        public void SetCurrentBorderType(int type) { SetValue("CurrentBorderType", type); }
        public void SetCustomTextObject(bool value) { SetValue("CustomTextObject", value); }
        public void SetOverflowTextObject(bool value) { SetValue("OverflowTextObject", value); }
    }

    public partial class HclFrameProxy
    {
        /// <summary>The bars' flags are the application's properties 30 (formula bar) and 31 (status bar).</summary>
        public bool SetEqBarVisibleFlag(bool visible) { HclEngineProxy.GetInstance().GetAppProperty().SetValue("30", visible); return true; }
        public bool SetStatusBarVisibleFlag(bool visible) { HclEngineProxy.GetInstance().GetAppProperty().SetValue("31", visible); return true; }
    }

    public partial class UIHelper
    {
        public void SetUserCatalogOpenStatus(int index, bool open) { SetValue("UserCatalogOpen[" + index + "]", open); }
        public uint GetGeometryShapeType(int groupIndex, int itemIndex) { return (uint)(groupIndex * 100 + itemIndex); }
        /// <summary>The group and item of the shape being added; (-1, -1) when none is.</summary>
        public KeyValuePair<int, int> GetCurrentAddShapeUIIndex() { return GetValue<KeyValuePair<int, int>?>("CurrentAddShape") ?? new KeyValuePair<int, int>(-1, -1); }
        public bool OnComboBoxSelChange(int actionId, Hnc.Controls.Widgets.Combo combo) { return HclActionManager.GetInstance().ExecuteAction(null, actionId); }
        public HncParameterSet GetFontFaceNameSet(string face) { HncParameterSet set = new HncParameterSet(0); set.SetString(0, face); return set; }
        public HncParameterSet GetPageMarginSet(int index) { return GetValue<HncParameterSet>("PageMarginSet[" + index + "]"); }
        public HncParameterSet GetRecentBrush(int type, bool pen, bool text) { return GetValue<HncParameterSet>("RecentBrush[" + type + "]"); }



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
