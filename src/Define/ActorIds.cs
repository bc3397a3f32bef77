// The ids of engine actions, parameter sets and items that the actors use, and unit conversion.
namespace Hcl.Define
{
    /// <summary>The engine action ids the actors run (action ids of the command table).</summary>
    public static partial class WorkId
    {
        /// <summary>
        /// The ids run one after another from 40001 to 40064 in the text order of their names, so a
        /// numbered suffix does not give the id: GRADIENTCOLORSCALE10 is 40009 while
        /// GRADIENTCOLORSCALE2 is 40012.
        /// </summary>
        public const int WORK_FILE_SAVEAS = 40001;
        /// <summary>
        /// The six gradient condition ids come straight after the save-as id, 40002 to 40007, and
        /// the colour-scale ids begin at 40008.
        /// </summary>
        public const int WORK_FORMAT_CONDITION_GRADIENT1 = 40002;
        public const int WORK_FORMAT_CONDITION_GRADIENT2 = 40003;
        public const int WORK_FORMAT_CONDITION_GRADIENT3 = 40004;
        public const int WORK_FORMAT_CONDITION_GRADIENT4 = 40005;
        public const int WORK_FORMAT_CONDITION_GRADIENT5 = 40006;
        public const int WORK_FORMAT_CONDITION_GRADIENT6 = 40007;
        /// <summary>
        /// A subclass of HclFrameActor that sets ActionId to one of these in its constructor keeps
        /// it, because OnInit only takes the command's id while ActionId is 0. HclParamActor's
        /// OnInit overwrites ActionId with the command's id on the first run.
        /// </summary>
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE1 = 40008;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE10 = 40009;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE11 = 40010;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE12 = 40011;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE2 = 40012;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE3 = 40013;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE4 = 40014;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE5 = 40015;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE6 = 40016;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE7 = 40017;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE8 = 40018;
        public const int WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE9 = 40019;
        /// <summary>
        /// The icon ids are grouped by name: direction runs from 40020 to 40026, indicator from
        /// 40027 to 40029 and rating from 40030 to 40034.
        /// </summary>
        public const int WORK_FORMAT_CONDITION_ICONSDIRECTION1 = 40020;
        public const int WORK_FORMAT_CONDITION_ICONSDIRECTION2 = 40021;
        public const int WORK_FORMAT_CONDITION_ICONSDIRECTION3 = 40022;
        public const int WORK_FORMAT_CONDITION_ICONSDIRECTION4 = 40023;
        public const int WORK_FORMAT_CONDITION_ICONSDIRECTION5 = 40024;
        public const int WORK_FORMAT_CONDITION_ICONSDIRECTION6 = 40025;
        public const int WORK_FORMAT_CONDITION_ICONSDIRECTION7 = 40026;
        public const int WORK_FORMAT_CONDITION_ICONSINDICATOR1 = 40027;
        public const int WORK_FORMAT_CONDITION_ICONSINDICATOR2 = 40028;
        public const int WORK_FORMAT_CONDITION_ICONSINDICATOR3 = 40029;
        public const int WORK_FORMAT_CONDITION_ICONSRATING1 = 40030;
        public const int WORK_FORMAT_CONDITION_ICONSRATING2 = 40031;
        public const int WORK_FORMAT_CONDITION_ICONSRATING3 = 40032;
        public const int WORK_FORMAT_CONDITION_ICONSRATING4 = 40033;
        public const int WORK_FORMAT_CONDITION_ICONSRATING5 = 40034;
        /// <summary>
        /// The shape ids start at suffix 10 because text sorts 1 before 8: ICONSSHAPE10 is 40035
        /// and ICONSSHAPE8 is 40038.
        /// </summary>
        public const int WORK_FORMAT_CONDITION_ICONSSHAPE10 = 40035;
        public const int WORK_FORMAT_CONDITION_ICONSSHAPE11 = 40036;
        public const int WORK_FORMAT_CONDITION_ICONSSHAPE12 = 40037;
        public const int WORK_FORMAT_CONDITION_ICONSSHAPE8 = 40038;
        public const int WORK_FORMAT_CONDITION_ICONSSHAPE9 = 40039;
        public const int WORK_FORMAT_CONDITION_SOLID1 = 40040;
        public const int WORK_FORMAT_CONDITION_SOLID2 = 40041;
        public const int WORK_FORMAT_CONDITION_SOLID3 = 40042;
        public const int WORK_FORMAT_CONDITION_SOLID4 = 40043;
        public const int WORK_FORMAT_CONDITION_SOLID5 = 40044;
        public const int WORK_FORMAT_CONDITION_SOLID6 = 40045;
        /// <summary>
        /// The pattern ids follow the same text order, from CHECKER at 40046 to VERT at 40064, with
        /// NONE at 40060 between LIGHTVERT and SEMIGREY75.
        /// </summary>
        public const int WORK_FORMAT_PATTERN_CHECKER = 40046;
        public const int WORK_FORMAT_PATTERN_CRISSCROSS = 40047;
        public const int WORK_FORMAT_PATTERN_DOWN = 40048;
        public const int WORK_FORMAT_PATTERN_GRAY16 = 40049;
        public const int WORK_FORMAT_PATTERN_GRAY8 = 40050;
        public const int WORK_FORMAT_PATTERN_GREY25 = 40051;
        public const int WORK_FORMAT_PATTERN_GREY50 = 40052;
        public const int WORK_FORMAT_PATTERN_GREY75 = 40053;
        public const int WORK_FORMAT_PATTERN_GRID = 40054;
        public const int WORK_FORMAT_PATTERN_HORZ = 40055;
        public const int WORK_FORMAT_PATTERN_LIGHTDOWN = 40056;
        public const int WORK_FORMAT_PATTERN_LIGHTHORZ = 40057;
        public const int WORK_FORMAT_PATTERN_LIGHTUP = 40058;
        public const int WORK_FORMAT_PATTERN_LIGHTVERT = 40059;
        public const int WORK_FORMAT_PATTERN_NONE = 40060;
        public const int WORK_FORMAT_PATTERN_SEMIGREY75 = 40061;
        public const int WORK_FORMAT_PATTERN_SOLID = 40062;
        public const int WORK_FORMAT_PATTERN_UP = 40063;
        public const int WORK_FORMAT_PATTERN_VERT = 40064;
    }

    /// <summary>Parameter-set and item ids the actors fill.</summary>
    public static partial class ParameterSetCommon
    {
        /// <summary>
        /// These ids run from 20001 to 20007 in the text order of the names. They lie below the
        /// paragraph ids (20101 and 20102) and the number-format ids (20201 and 20202), so no value
        /// repeats across the three classes.
        /// </summary>
        public const int FILEACTION = 20001;
        public const int HCL_ATT_PARAGRAPH_PROP = 20002;
        public const int HC_ATT_FILE_SAVE_PATHNAME = 20003;
        public const int HC_ATT_FORMAT_CELL_NUMBER = 20004;
        public const int HC_ATT_FORMAT_CELL_UI_CRITERIA = 20005;
        public const int HC_PST_FILE_SAVEAS = 20006;
        public const int HC_PST_FORMAT_CELL = 20007;
        /// <summary>
        /// A flags enum, so its values combine bit by bit: LineSpacing | Spacing is 3, and (prop
        /// &amp; Spacing) != 0 tests for spacing whether or not line spacing is also set.
        /// </summary>
        [System.Flags] public enum HCL_ParaProp { LineSpacing = 1, Spacing = 2 }
    }

    /// <summary>Paragraph items of the parameter sets.</summary>
    public static partial class HclParameterSetCommon
    {
        /// <summary>
        /// The two paragraph ids are 20101 and 20102, in the text order of their names, above
        /// ParameterSetCommon's 20001 to 20007.
        /// </summary>
        public const int HCLPARA_ATT_LINESPACING = 20101;
        public const int HCLPARA_TYS_UIEXACTLINE = 20102;
    }

    /// <summary>Items of the number-format set.</summary>
    public static partial class ParameterSetId
    {
        /// <summary>
        /// The two number-format ids, 20201 and 20202, lie above the paragraph ids, so a switch
        /// over ids from these classes has no duplicate case.
        /// </summary>
        public const int MSO_ATT_NUM_AUTO_CRITERIA = 20201;
        public const int MSO_ATT_NUM_STRCODE = 20202;
    }

    public static partial class HclUnitConvDef
    {
        /// <summary>The program's logical unit (7200 an inch) to twips (1440 an inch).</summary>
        public static int HCLUNIT_TO_TWIPS(int unit) { return unit / 5; }
    }
}
