// Stand-in for the maker's frame engine (Hnc.Frame.Support, Hnc.Frame.Action): conversions between WPF units and device
// pixels, and the item ids of the shape fill, pen and effect sets (the values are the stand-in's own).
namespace Hnc.Frame.Support
{
    public static partial class CoordinateUtil
    {
        /// <summary>The stand-in's screen is at 96 dpi: a device-independent unit is one pixel.</summary>
        public static double DipToPixel(double value, bool horizontal) { return value; }
    }
}

namespace Hnc.Frame.Action
{
    public static partial class PenArchiveID
    {
        public const int BeginArrowLength = 20736;
        public const int BeginArrowType = 20737;
        public const int CompoundType = 20738;
        public const int DashStyle = 20739;
        public const int EndArrowLength = 20740;
        public const int EndArrowType = 20741;
        public const int EndCapType = 20742;
        public const int JoinStyle = 20743;
        public const int LineWidth = 20744;
    }

    public static partial class FillArchiveID
    {
        public const int Alpha = 20992;
        public const int Hatch = 20993;
        /// <summary>The picture brush's set, where the tile style (SetTileStyleActor) puts it.</summary>
        public const int Image = 0xA006;
    }

    public static partial class FillHatchArchiveID
    {
        public const int Alpha = 21248;
        public const int BackgroundColor = 21249;
        public const int ForegroundAlpha = 21250;
        public const int ForegroundColor = 21251;
        public const int Style = 21252;
    }

    public static partial class FillImageArchiveID
    {
        public const int AlignmentPos = 21504;
        public const int Alpha = 21505;
        public const int ForeImage = 21506;
        public const int OffsetX = 21507;
        public const int OffsetY = 21508;
        public const int RegionRect = 21509;
        public const int RotateWithShape = 21510;
        public const int ScaleX = 21511;
        public const int ScaleY = 21512;
        public const int Style = 21513;
    }

    public static partial class Hcl_SoftEdgeEffectArchiveID
    {
        public const int SoftEdgeSize = 21760;
    }

    public static partial class Hcl_ParameterSetID
    {
        public const int E_EffectSoftEdgeSet = 22016;
    }

    public static partial class Rect
    {
        public const int L = 22272;
        public const int T = 22273;
        public const int R = 22274;
        public const int B = 22275;
    }

    public static partial class FillImageArchiveEnumValue
    {
        /// <summary>A tile's symmetry is its style; style 1 is the stretch (HclBrushUpdater).</summary>
        public static class Symmetry { public const int None = 0, Horiz = 2, Vert = 3, All = 4; }
    }

    public static partial class HCL
    {
        public static class ID { public const int ACTION_ID_BEGIN_LINE_STYLE = 0x5800; }
    }
}
