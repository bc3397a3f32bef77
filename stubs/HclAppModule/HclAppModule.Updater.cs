// Stand-in for the native engine (HclAppModule): what the UI helper, the workbook and the pivot proxies tell the updaters
// about the selection. A value set on the proxy (SetValue) is answered; anything else answers a neutral value (nothing
// selected, no parameter set, index 0, empty lists).
using System.Collections.Generic;
using HncParameterSetModule;

namespace HclAppModule
{
    public partial class UIHelper
    {
        public int GetSelectedChartForm() { return GetValue<int>("SelectedChartForm"); }
        public double GetCurrentFontSize() { return GetValue<double>("CurrentFontSize"); }
        public uint GetUserCatalogStartImageNo(int groupIndex) { return GetValue<uint>("UserCatalogStartImageNo[" + groupIndex + "]"); }
        public uint GetUserCatalogCount(int groupIndex) { return GetValue<uint>("UserCatalogCount[" + groupIndex + "]"); }
        public bool IsEnableMathEditor() { return GetValue<bool>("EnableMathEditor"); }
        public bool IsVtChart() { return GetValue<bool>("VtChart"); }
        public int APivotDataFuncUpdateUI() { return default(int); }
        public int GetCameraType() { return GetValue<int>("CameraType"); }
        public int GetBrushType() { return GetValue<int>("BrushType"); }
        public int GetPenBrushType() { return GetValue<int>("PenBrushType"); }
        public int GetShapeEffectUIIndex(int actionId) { return GetValue<int>("ShapeEffectUIIndex[" + actionId + "]"); }
        public KeyValuePair<int, int> GetShapeShadowIndex() { return GetValue<KeyValuePair<int, int>>("ShapeShadowIndex"); }
        public int GetTextBrushType(bool p0) { return GetValue<int>("TextBrushType"); }
        public int GetTextEffectUIIndex(int actionId) { return GetValue<int>("TextEffectUIIndex[" + actionId + "]"); }
        public KeyValuePair<int, int> GetTextShadowIndex() { return GetValue<KeyValuePair<int, int>>("TextShadowIndex"); }
        public Hnc.Controls.Widgets.TriState IsCustomTextObject() { return GetDocValue<Hnc.Controls.Widgets.TriState>("CustomTextObject"); }
        public Hnc.Controls.Widgets.TriState IsOverflowTextObject() { return GetDocValue<Hnc.Controls.Widgets.TriState>("OverflowTextObject"); }
        public KeyValuePair<int, bool> GetGradientBrushIndex(ParameterType p0) { return default(KeyValuePair<int, bool>); }
        public KeyValuePair<int, int> GetShape3DRoationIndex() { return GetValue<KeyValuePair<int, int>>("Shape3DRoationIndex"); }
        /// <summary>
        /// The preset set of item itemIndex of group groupIndex of a gallery of the kind: a set of the kind (its set id) that names the
        /// preset by the items the program names a list's choice by (28675 group, 28676 item); -1, -1 is the
        /// selection's set of the kind.
        /// </summary>
        public HncParameterSet GetParameterSet(ParameterType type, int groupIndex, int itemIndex)
        {
            if (groupIndex == -1 && itemIndex == -1) return GetParameterSet(type);
            HncParameterSet set = new HncParameterSet((long)type);
            set.SetInt(28675, groupIndex);
            set.SetInt(28676, itemIndex);
            return set;
        }
        public bool GetChartSeriesColorIndex(out int p0, out int p1) { p0 = default(int); p1 = default(int); return default(bool); }
        public bool GetColorRef(int actionId, out uint colorRef) { colorRef = GetValue<uint>("ColorRef[" + actionId + "]"); return GetValue<bool>("HasColorRef[" + actionId + "]"); }
        public bool GetUserCatalogOpenStatus(int index) { return GetValue<bool>("UserCatalogOpenStatus[" + index + "]"); }
        public bool Is3DChart() { return default(bool); }
        public bool IsChartTextEnable() { return GetValue<bool>("ChartTextEnable"); }
        public bool IsEmptyShape3DSet() { return GetValue<bool>("EmptyShape3DSet"); }
        public bool IsEnable3DEngine() { return GetValue<bool>("Enable3DEngine"); }
        public bool IsEnableSp3D() { return GetValue<bool>("EnableSp3D"); }
        public bool IsPrintObjectMode() { return GetValue<bool>("PrintObjectMode"); }
        public bool IsReloadUserCatalog() { return GetValue<bool>("ReloadUserCatalog"); }
        public bool IsSepia(HncParameterSet p0) { return default(bool); }
        public bool IsSupportedBevel() { return GetValue<bool>("SupportedBevel"); }
        public double GetCurrentLineSpacing() { return GetValue<double>("CurrentLineSpacing"); }
        public float GetFirstShapeHeight() { return GetValue<float>("FirstShapeHeight"); }
        public float GetFirstShapeWidth() { return GetValue<float>("FirstShapeWidth"); }
        public int GetUserCatalogThumbType(int p0) { return GetValue<int>("UserCatalogThumbType[" + p0 + "]"); }
        public HncParameterSet GetBevelSet(ParameterType p0) { return default(HncParameterSet); }
        public HncParameterSet GetBrushSet(bool p0) { return default(HncParameterSet); }
        public HncParameterSet GetEffectSet(ParameterType p0) { return default(HncParameterSet); }
        public HncParameterSet GetFormatInfoSet() { return GetValue<HncParameterSet>("FormatInfoSet"); }
        public HncParameterSet GetImageEffectSet() { return GetValue<HncParameterSet>("ImageEffectSet"); }
        public HncParameterSet GetNvPrSet() { return GetValue<HncParameterSet>("NvPrSet"); }
        public HncParameterSet GetObjectsFormatSet() { return GetValue<HncParameterSet>("ObjectsFormatSet"); }
        /// <summary>The selection's set of the kind; the presentation set, unless one was set, is the stand-in's theme.</summary>
        public HncParameterSet GetParameterSet(ParameterType type)
        {
            return GetValue<HncParameterSet>("ParameterSet[" + type + "]") ?? (type == ParameterType.eParameterType_Presentation ? NewTheme() : null);
        }

        /// <summary>
        /// The stand-in's own plain theme: a colour set (its ARGB in item 0x4001) for each theme colour the swatches name,
        /// 40962 dark, 40963 bright and 40966 to 40970 the five effect colours.
        /// </summary>
        private static HncParameterSet NewTheme()
        {
            HncParameterSet theme = new HncParameterSet((long)ParameterType.eParameterType_Presentation);
            int[] ids = { 40962, 40963, 40966, 40967, 40968, 40969, 40970 };
            uint[] argb = { 0xFF000000, 0xFFFFFFFF, 0xFF0000FF, 0xFFFF0000, 0xFF008000, 0xFFFFA500, 0xFF800080 };
            for (int i = 0; i < ids.Length; i++)
            {
                HncParameterSet color = new HncParameterSet(ids[i]);
                color.SetUInt(0x4001, argb[i]);
                theme.SetItemSet(ids[i], color);
            }
            return theme;
        }
        public HncParameterSet GetParameterSet(int type, int groupIndex, int itemIndex) { return GetParameterSet((ParameterType)type, groupIndex, itemIndex); }
        public HncParameterSet GetScene3DSet(ParameterType p0) { return default(HncParameterSet); }
        public HncParameterSet GetSp3DSet(ParameterType p0) { return default(HncParameterSet); }
        public HncParameterSet GetTextBrushSet() { return GetValue<HncParameterSet>("TextBrushSet"); }
        public HncParameterSet GetTextBrushSet(bool p0) { return default(HncParameterSet); }
        public HncParameterSet GetTransformationSet() { return GetValue<HncParameterSet>("TransformationSet"); }
        public int ACellTypeUpdateUI() { return default(int); }
        public int GetArrowInfoIndex() { return GetValue<int>("ArrowInfoIndex"); }
        public int GetChartLayoutCount() { return GetValue<int>("ChartLayoutCount"); }
        public int GetChartLayoutGroupIndex() { return GetValue<int>("ChartLayoutGroupIndex"); }
        public int GetChartMarkerGradientStyle(bool p0) { return default(int); }
        public int GetChartRecommendationCount() { return GetValue<int>("ChartRecommendationCount"); }
        public int GetChartStyleCount() { return GetValue<int>("ChartStyleCount"); }
        public int GetChartStyleIndex() { return GetValue<int>("ChartStyleIndex"); }
        public int GetCurrentPageMarginIndex() { return GetValue<int>("CurrentPageMarginIndex"); }
        public int GetDashStyleIndex() { return GetValue<int>("DashStyleIndex"); }
        public int GetFillOverlayCount(int p0) { return GetValue<int>("FillOverlayCount[" + p0 + "]"); }
        public int GetGradientBrushCount() { return GetValue<int>("GradientBrushCount"); }
        public int GetGradientGroupType() { return GetValue<int>("GradientGroupType"); }
        public int GetGradientStyle(bool p0) { return default(int); }
        public int GetHatchBrushIndex() { return GetValue<int>("HatchBrushIndex"); }
        public int GetHorizontalAlign() { return GetValue<int>("HorizontalAlign"); }
        public int GetMarkerHatchBrushIndex() { return GetValue<int>("MarkerHatchBrushIndex"); }
        public int GetObjectPosMode() { return GetValue<int>("ObjectPosMode"); }
        public int GetPictrueArtEffectIndex() { return GetValue<int>("PictrueArtEffectIndex"); }
        public int GetShapeStyleIndex() { return GetValue<int>("ShapeStyleIndex"); }
        public int GetTextDashStyleIndex() { return GetValue<int>("TextDashStyleIndex"); }
        public int GetTextDirection() { return GetValue<int>("TextDirection"); }
        public int GetTextGradientGroupType() { return GetValue<int>("TextGradientGroupType"); }
        public int GetTextGradientStyle(bool p0) { return default(int); }
        public int GetTextHatchBrushIndex() { return GetValue<int>("TextHatchBrushIndex"); }
        public int GetTextStyleIndex() { return GetValue<int>("TextStyleIndex"); }
        public int GetTextThicknessIndex() { return GetValue<int>("TextThicknessIndex"); }
        public int GetThicknessIndex() { return GetValue<int>("ThicknessIndex"); }
        public int GetVerticalAlign() { return GetValue<int>("VerticalAlign"); }
        public string APivotTableFieldUpdateUI() { return default(string); }
        public string APivotTableNameUpdateUI() { return default(string); }
        public string ASmartTableNameUpdateUI() { return default(string); }
        public string GetCurrentFont() { return GetValue<string>("CurrentFont"); }
        /// <summary>A preset's name and margins; -1 (the workbook's own margins) is not a preset.</summary>
        public string GetPageMarginDesc(int index)
        {
            if (index < 0 || index >= PageMargins.Length) return null;
            double[] cm = PageMargins[index].Value;
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}\nTop {1} cm  Bottom {2} cm\nLeft {3} cm  Right {4} cm", PageMargins[index].Key, cm[0], cm[1], cm[2], cm[3]);
        }
        public string GetUserCatalogGroupName(int groupIndex) { return GetValue<string>("UserCatalogGroupName[" + groupIndex + "]"); }
        public string GetUserCatalogItemName(int p0, int p1) { return default(string); }
        public Dictionary<int, string> GetChartFormsIndex() { return GetValue<Dictionary<int, string>>("ChartFormsIndex") ?? new Dictionary<int, string>(); }
        public KeyValuePair<int, int> GetChangeChartIndex() { return GetValue<KeyValuePair<int, int>>("ChangeChartIndex"); }
        public KeyValuePair<int, int> GetImageEffectIndex() { return GetValue<KeyValuePair<int, int>>("ImageEffectIndex"); }
        public KeyValuePair<int, int> GetPictrueBrightnessIndex() { return GetValue<KeyValuePair<int, int>>("PictrueBrightnessIndex"); }
        public KeyValuePair<int, int> GetPictrueContrastIndex() { return GetValue<KeyValuePair<int, int>>("PictrueContrastIndex"); }
        public KeyValuePair<int, int> GetShape3DLightIndex() { return GetValue<KeyValuePair<int, int>>("Shape3DLightIndex"); }
        public KeyValuePair<int, int> GetShape3DMaterialIndex() { return GetValue<KeyValuePair<int, int>>("Shape3DMaterialIndex"); }
        /// <summary>The papers (letter, legal, A3, A4, A5, B4, B5) and the workbook's paper number (A4 in a fresh one).</summary>
        public List<PaperInfo> GetPaperInfos(ref bool recount, ref int current)
        {
            current = 9;
            List<PaperInfo> papers = new List<PaperInfo>();
            foreach (KeyValuePair<string, double[]> paper in Papers)
                papers.Add(new PaperInfo { name = paper.Key, number = (int)paper.Value[0], size = new System.Windows.Size(paper.Value[1] * 7200 / 25.4, paper.Value[2] * 7200 / 25.4) });
            return papers;
        }

        /// <summary>Name, paper number and size in mm.</summary>
        private static readonly KeyValuePair<string, double[]>[] Papers =
        {
            new KeyValuePair<string, double[]>("Letter", new double[] { 1, 215.9, 279.4 }),
            new KeyValuePair<string, double[]>("Legal", new double[] { 5, 215.9, 355.6 }),
            new KeyValuePair<string, double[]>("A3", new double[] { 8, 297, 420 }),
            new KeyValuePair<string, double[]>("A4", new double[] { 9, 210, 297 }),
            new KeyValuePair<string, double[]>("A5", new double[] { 11, 148, 210 }),
            new KeyValuePair<string, double[]>("B4", new double[] { 12, 257, 364 }),
            new KeyValuePair<string, double[]>("B5", new double[] { 13, 182, 257 })
        };
        public List<string> GetUndoRedoItems(bool undo) { return GetValue<List<string>>(undo ? "UndoItems" : "RedoItems") ?? new List<string>(); }
        public System.Windows.Size GetOriginalSize(HncParameterSet p0) { return default(System.Windows.Size); }
        public uint GetUserCatalogGroupCount() { return GetValue<uint>("UserCatalogGroupCount"); }
        public void ReloadUserCatalogComplete() { }
        public void SetRecentBrush(HncParameterSet brush, bool pen) { SetValue("RecentBrush[" + brush.GetUInt(0xA002) + "," + pen + "," + false + "]", brush); }
        public void UpdateAction(int p0, Hnc.Controls.Widgets.Widget p1) { }
        public void UpdatePreviewAction(int p0, Hnc.Controls.Widgets.Widget p1) { }
        /// <summary>The number field of an action: the key tells whether the selection has one value.</summary>
        public KeyValuePair<bool, float> GetValue(int actionId) { return GetValue<KeyValuePair<bool, float>>("Value[" + actionId + "]"); }
    }

    public partial class HclDocProxy
    {
        public bool IsSelectionHasMemo() { return GetValue<bool>("SelectionHasMemo"); }
        public bool IsMacroRecord() { return GetValue<bool>("MacroRecord"); }
        public bool IsSetSheetPicture() { return GetValue<bool>("SetSheetPicture"); }
    }

    public partial class CHclPivotLayoutMgrProxy
    {
        public void ClearFieldAxis(int p0) { }
        public void GetCurrentItemInfo(ref int p0, ref int p1, ref int p2) { }
    }

    public partial class CHclPivotObjProxy
    {
        public bool GetFieldNames(ref List<string> p0, bool p1) { return default(bool); }
        public bool GetUsedFieldIndexes(ref List<int> p0) { return default(bool); }
        public bool IsOLAPPivotTable() { return false; }
    }

    public partial class HclEngineProxy
    {
        private readonly AppPropertyProxy appProperty = new AppPropertyProxy();
        public AppPropertyProxy GetAppProperty() { return appProperty; }
    }

    /// <summary>The engine's application properties by id.</summary>
    public partial class AppPropertyProxy : NativeStore
    {
        public bool GetProperty(int id, out uint value) { value = GetValue<uint>(id.ToString()); return true; }
        public bool GetProperty(int id, out int value) { value = GetValue<int>(id.ToString()); return true; }
    }

    /// <summary>A paper size of the printer: its name, size (logical units, 7200 an inch) and paper number.</summary>
    public partial class PaperInfo
    {
        public string name;
        public System.Windows.Size size;
        public int number;
    }

    /// <summary>The actions that add-ons register: the action id of an add-on's widget.</summary>
    public static partial class HclAddonActionManagerProxy
    {
        public static int GetActionId(string widgetId) { return 0; }
    }
}
