// Stand-in for the native engine (HclAppModule): the parameter kinds, item ids and enumerations that the updaters read
// the document's state with. The values are the stand-in's own; only their names matter to the program.
namespace HclAppModule
{
    /// <summary>Which parameter set of the selection the UI helper is asked for.</summary>
    public enum ParameterType
    {
        ET_BRIGHTNESS, ET_CONTRAST, ET_DASH_STYLE, ET_GLOW, ET_GRADIENT, ET_HATCH, ET_OUTLINE_GRADIENT, ET_RECOLOR, ET_SHAPE_STYLE,
        ET_TEXTURE, FILL_STYLE, GRADIENT_STYLE_MARKER, HCL_SMARTPALETTE_MARKER, LINE_GRADATION_STYLE, OUTLINE_COLOR,
        ALIGNMENT_MIX, COLORSCHEME, ColorScheme, ErrBar, FONT_FILL,
        FillingColor, GradientFill, HNC_HOR_ALIGN_STYLE, HNC_TEXT_DIRECTION, HNC_WRAP_TYPE,
        HORIZALIGN_MIX, HPT_Shape3D_ExtrusionDepth, HPT_Shape3D_ExtrusionHeight, HPT_Shape3D_Lighting, HPT_Shape3D_LightingAngle,
        HPT_Shape3D_Material, HPT_Shape3D_Rotation, HPT_Shape_BevelBottom, HPT_Shape_BevelTop, HPT_Shape_ColorRef,
        HclFORMAT_CHART_AREA, HclFORMAT_CHART_SERIES, LINE_GRAD_STOP_COLOR, Legend, MarkerInfo,
        OutlineColor, Pen, SHAPE_GLOW_EFFECT, SHAPE_REFLECTION_EFFECT, SHAPE_SHADOW_EFFECT,
        ShapeExtrusionColor, ShapeGlowColor, ShapeShadowColor, SoftEdgeEffect, TEXT_FILL,
        TEXT_LINE, TXT_GLOW_EFFECT, TXT_REFLECTION_EFFECT, TXT_SHADOW_EFFECT, TextBoxFillInfo,
        TextBoxLineInfo, eParameterType_FillColor, eParameterType_Line, eParameterType_LineColor, eParameterType_Presentation,
        kPT_BarZoneSet, kPT_ChartGradPenSet, kPT_ChartMarker, kPT_ChartMarkerFillSet, kPT_ChartMarkerGradPenSet,
        kPT_ChartOpt, kPT_FillColorSet, kPT_TextBgPenSet, kPT_TextColorSet, kPT_TextFillSet,
        kPT_TextGlowStyle, kPT_TextHatchColorSet, kPT_TextOutlineFillSet, kPT_TextShadowStyle, kPT_TubeBarZoneSet
    }

    public static partial class HclConstDefine
    {
        public const int HCL_IRT_GrayScale = 16384;
        public const int HCL_IRT_Monochrome = 16385;
        public const int HCL_IRT_NoEffect = 16386;
        public const int HCL_PID_ImageEffect_Brightness = 16387;
        public const int HCL_PID_ImageEffect_Brightness_Brightness = 16388;
        public const int HCL_PID_ImageEffect_Brightness_Contrast = 16389;
        public const int HCL_PID_ImageEffect_Color = 16390;
        public const int HCL_PID_ImageEffect_Recolor = 16391;
        public const int HCL_PID_ImageEffect_SubEffect = 16392;
        public const int HCL_PID_Shape3D_BevelTopHeight = 16393;
        public const int HCL_PID_Shape3D_BevelTopWidth = 16394;
        public const int HCL_PID_Shape3D_ExtrusionColor = 16395;
        public const int HCL_PID_Shape3D_ExtrusionHeight = 16396;
        public const int HCL_PID_Shape3D_LightingAngle = 16397;
        public const int HCL_PID_Shape3D_RotationFOV = 16398;
        public const int HCL_PID_Shape3D_RotationX = 16399;
        public const int HCL_PID_Shape3D_RotationY = 16400;
        public const int HCL_PID_Shape3D_RotationZ = 16401;
        public const int HCL_PST_Scene3D = 16402;
        public const int HCL_PST_Shape3D = 16403;
        public const int HCL_PST_Sp3D = 16404;
        public const int HCL_ST_Perspective = 16405;
    }

    public static partial class ParameterSetConts
    {
        public const int ePSET_AxisThird = 20480;
        public const int ePSET_Brush = 20481;
        public const int ePSET_ChartGroupType = 20482;
        public const int ePSET_ChartMarker_uPictureFlag = 20483;
        public const int ePSET_ChartMarker_ustyle = 20484;
        public const int ePSET_FillMode = 20485;
        public const int ePSET_FillMode_Pen = 20486;
        public const int ePSET_GradientBrushAngle = 20487;
        public const int ePSET_Pen = 20488;
        public const int ePSET_SolidBrushColor = 20489;
        public const int ePSET_SolidColor = 20490;
    }

    public static partial class HmStruct
    {
        public enum HncHorzAlignType { ESAT }
    }

    public enum LineStyleType
    {
        Invisible
    }

    public enum ActionKind
    {
        HclDataUnGroup, HclDataWhatIfAnalysis
    }

    public enum BrushType
    {
        eBT_Solid, eBT_SolidGradual, eBT_Image
    }

    public enum TextDir
    {
        enum_left_right, enum_right_left, enum_context
    }

    public enum ParaAlignType
    {
        PARA_ALIGN_JUSTIFY, PARA_ALIGN_LEFT, PARA_ALIGN_RIGHT, PARA_ALIGN_CENTER, PARA_ALIGN_DIST,
        PARA_ALIGN_FLUSH, PARA_ALIGN_JUSTIFY_DIST
    }

    public enum ParaTableAlignType
    {
        VERT_PARA_ALIGN_TOP, VERT_PARA_ALIGN_MIDDLE, VERT_PARA_ALIGN_BOTTOM
    }

    public enum HclPivotLayoutTreeType
    {
        ePivotField, ePivotColumnLabel, ePivotRowLabel, ePivotValueLabel, ePivotDataField
    }

    public enum HclPivotSubtotalFunction
    {
        SUM, COUNT, AVERAGE, MAX, MIN,
        PRODUCT, STDDEVP
    }

    public enum HclFormatChartSeriesItemType
    {
        HclFORMAT_CHART_SERIES_ATTR_BARSHAPE, HclFORMAT_CHART_SERIES_ATTR_BARSHAPE_TYPE, HclFORMAT_CHART_SERIES_ATTR_ROUNDEDCORNERS
    }

    public enum HclFormatChartAreaItemType
    {
        HclFORMAT_CHART_AREA_EFFECT3D_ROTATION, HclFORMAT_CHART_AREA_EFFECT3D_ROTATION_ATTR_RIGHTANGLEAXES, HclFORMAT_CHART_AREA_EFFECT3D_ROTATION_ATTR_X, HclFORMAT_CHART_AREA_EFFECT3D_ROTATION_ATTR_Y
    }

    public enum HclFormatChartSeriesBarShapeStretch
    {
        Enum_Cone_0, Enum_Cone_1, Enum_Cone_2, Enum_Cone_3, Enum_Cone_4,
        Enum_Cone_5
    }

    public enum HclFormatChartSeriesBarShapeType
    {
        Enum_Cylinder
    }
}
