// Stand-in for the native engine wrapper (HclEngineWrapper): item ids of the chart marker and pen parameter sets.
namespace HclEngineWrapper
{
    public static partial class ParamID
    {
        public const int LineEndPropertyItemSet_ComboEnum = 0x6000;
        public const int MarkerInfoSetItemSet_MarkerPenBrush = 0x6001;
        public const int MarkerInfoSetItemSet_ShapeBrushInfoSet = 0x6002;
        public const int PenBrushInfoSetItemSet_CompoundLine = 0x6003;
        public const int PenBrushInfoSetItemSet_DashStyle = 0x6004;
        public const int PenBrushInfoSetItemSet_LineEndCap = 0x6005;
        public const int PenBrushInfoSetItemSet_LineEndJoin = 0x6006;
        public const int PenBrushInfoSetItemSet_LineEndProperty = 0x6007;
        public const int PenBrushInfoSetItemSet_PenThickness = 0x6008;
        public const int PenBrushInfoSetItemSet_SolidFillInfoSet = 0x6009;
        public const int ShapeBrushInfoSetItemSet_BrushInfoSet = 0x600A;
        public const int ShapeBrushInfoSetItemSet_PenInfoSet = 0x600B;
    }
}
