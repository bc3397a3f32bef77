// Stand-in for the native engine wrapper's constants (HclEngineWrapper): action, set and item ids the actors name.
namespace HclEngineWrapper
{
    /// <summary>Action, set and item ids of the shape engine.</summary>
    public static partial class HwpCtrl
    {
        public const int XPARASET_HCELL_INSERT_CHART = 30001;
        public enum CHANGE_PICTURE_PARA { CHANGE_PICTURE_PATH_NAME = 30002 }
        public enum HCPICTURE_PARAMETERSET { HCPICTURE_COMPRESS_BOTTOM_AFTER = 30003, HCPICTURE_COMPRESS_BOTTOM_CLIP = 30004, HCPICTURE_COMPRESS_LEFT_AFTER = 30005, HCPICTURE_COMPRESS_LEFT_CLIP = 30006, HCPICTURE_COMPRESS_RIGHT_AFTER = 30007, HCPICTURE_COMPRESS_RIGHT_CLIP = 30008, HCPICTURE_COMPRESS_TOP_AFTER = 30009, HCPICTURE_COMPRESS_TOP_CLIP = 30010 }
        /// <summary>The shapes of a gallery group are its first shape's id plus the item index (12 lines, 9 rectangles, 42 basic shapes, 28 block arrows, 6 math, 28 flowchart, 20 stars, 16 callouts); their multi-insert ids run 45250-45410.</summary>
        public enum Hwp3002_ActionID { ACTIONID_CU_ENTERSPACE = 30011, AK_4POINT_STAR = 30525, AK_ARC_NORMAL = 30423, AK_CALLOUT_ROUNDEDRECTANGLE = 30545, AK_ELLIPSE_NORMAL = 30421, AK_FLOW_PROCESS = 30497, AK_LINE_STRAIGHT = 30400, AK_PICTURE_RECOLOR_BLACK = 30018, AK_PICTURE_RECOLOR_GRAYSCALE = 30019, AK_PICTURE_RECOLOR_SEPIA = 30020, AK_PICTURE_RECOLOR_USERDEF = 30021, AK_PLUSSIGN = 30491, AK_RECT_NORMAL = 30412, AK_RIGHTARROW_NORMAL = 30463, AK_TEXTBOX_VERTICAL = 30422 }
        public enum SHAPE_PARA { SHAPE_LINE_GRADIENTPARA = 30026, SHAPE_LINE_STYLE = 30027 }
        public enum XPARASET_SHAPE { HPSET_SHAPE_DEFINITION = 30028 }
        public enum XPARASET_SPECIAL_CHARACTER { SCI_STYLE_SHAPE_TYPE = 30029 }
        public enum XPARA_HCELL_INSERT_EQUATION { HCELL_INSERT_EQUATION_INDEX = 30030 }
        public enum XSHAPE_PICTURE { PICTURE_ORGSIZE_SCALE_HEIGHT = 30031, PICTURE_ORGSIZE_SCALE_WIDTH = 30032 }
    }

    /// <summary>Tab and item ids of the shape engine's dialogs.</summary>
    public static partial class Hwp
    {
        public enum HWPDLG { COMPRESS_PICTURE__BOTTOM_AFTER = 30201, COMPRESS_PICTURE__BOTTOM_PRECEDENT = 30202, COMPRESS_PICTURE__LEFT_AFTER = 30203, COMPRESS_PICTURE__LEFT_PRECEDENT = 30204, COMPRESS_PICTURE__RIGHT_AFTER = 30205, COMPRESS_PICTURE__RIGHT_PRECEDENT = 30206, COMPRESS_PICTURE__TOP_AFTER = 30207, COMPRESS_PICTURE__TOP_PRECEDENT = 30208 }
        /// <summary>Tab indexes of the object property pane (0 shape, 1 drawing effects, 2 text, 4 picture) and of its fill zone (2 gradient, 3 hatch, 4 texture).</summary>
        public enum HWPDLG_TAB_FILL { __FILL__GRADATION = 2, __FILL__HATCH = 3, __FILL__TEXTURE = 4 }
        public enum HWPDLG_TAB__OBJECT_PROPERTY { __OBJECT_PROPERTY__DRAWING = 1, __OBJECT_PROPERTY__PICTURE = 4 }
    }

    /// <summary>Chart kinds and chart set items.</summary>
    public static partial class ChartParameter
    {
        public enum HCELL_CHART_ITEM_SET { CHART_SUB_TYPE = 30301, CHART_TYPE = 30302 }
        /// <summary>The first sub-type of each tool-box chart button, 20 apart: a button's items are its base plus the item index.</summary>
        public enum HCELL_CHART_SUB_TYPE { HCELL_2DHORIZ_BAR = 31000, HCELL_3DHORIZ_BAR = 31020, HCELL_3DHORIZCYLINDER_BAR = 31040, HCELL_3DHORIZCON_BAR = 31060, HCELL_3DHORIZPYRAMID_BAR = 31080, HCELL_2DVERT_BAR = 31100, HCELL_3DVERT_BAR = 31120, HCELL_3DVERTCYLINDER_COLUMN = 31140, HCELL_3DVERTCON_COLUMN = 31160, HCELL_3DVERTPYRAMID_COLUMN = 31180, HCELL_2D_LINE = 31200, HCELL_3D_LINE = 31220, HCELL_2D_AREA = 31240, HCELL_3D_AREA = 31260, HCELL_2D_PIE = 31280, HCELL_3D_PIE = 31300, HCELL_3D_DOUGHNUT = 31320, HCELL_SCATTER = 31340, HCELL_BUBBLE = 31360, HCELL_STOCK = 31380, HCELL_RADAR = 31400, HCELL_SURFACE = 31420 }
        public enum HCELL_CHART_TYPE { BART_CHART = 30325, COLUMN_CHART = 30326, ETC_CHART = 30327, LINE_CHART = 30328, PIE_CHART = 30329, SCATTER_CHART = 30330 }
    }
}
