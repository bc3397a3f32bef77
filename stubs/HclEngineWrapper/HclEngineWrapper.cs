// Stand-in for the native engine wrapper (HclEngineWrapper): the engine's constant values.
namespace HclEngineWrapper
{
    public static partial class HclDefineValue
    {
        public const int UIHelperCls_EqBarControlsState_DEFINE_NAME = 0x01;
        public const int UIHelperCls_EqBarControlsState_FUNCTION_NAME = 0x02;
        public const int UIHelperCls_EqBarControlsState_CANCEL = 0x04;
        public const int UIHelperCls_EqBarControlsState_ENTER = 0x08;
        public const int UIHelperCls_EqBarControlsState_MULTILINE = 0x10;
        public const int UIHelperCls_EqBarControlsState_INPUTBOX = 0x20;
        public const int UIHelperCls_EqBarControlsVisible_DEFINE_NAME = 0x01;
        public const int UIHelperCls_EqBarControlsVisible_FUNCTION_NAME = 0x02;
        public const int UIHelperCls_EqBarControlsVisible_CANCEL = 0x04;
        public const int UIHelperCls_EqBarControlsVisible_ENTER = 0x08;
        public const int UIHelperCls_EqBarControlsVisible_MULTILINE = 0x10;
    }
}

namespace HclEngineWrapper
{
    /// <summary>Parameter-set ids of the engine.</summary>
    public enum GSM { EQ_RECENT_FUNCLIST = 1090 }

    /// <summary>Item ids of the engine's parameter sets.</summary>
    public enum PsetItem : uint { PS_FUNCLIST = 16396 }

    /// <summary>Application property ids of the engine.</summary>
    public enum ProID : uint { BX_CELLEDIT_FUNC = 128 }

    /// <summary>What the engine answers for a tool bar's visibility; LAYOUT_HIDE hides the whole bar.</summary>
    public enum ToolBarButtonType { LAYOUT_HIDE = 0x8000 }
}
