namespace Hcl.Define
{
    /// <summary>
    /// Hcl 정의
    /// </summary>
    public static partial class HclDef
    {
        /// <summary>
        /// 프레임에 표시되는 레이아웃. NORMAL and PREVIEW are the names the frame uses for the same two layouts.
        /// </summary>
        public enum FrameLayout { Normal = 1, PreviewPrint = 2, NORMAL = Normal, PREVIEW = PreviewPrint }

        /// <summary>
        /// 문서를 여는 프레임의 모드.
        /// </summary>
        public enum FrameMode { Normal = 0, Embedded, DocObject, MultiDocuments, SingleDocument, StartUp, NoFrame, FAMILY_OFFICE = MultiDocuments, HCL_NORMALMODE = Normal }

        /// <summary>
        /// 프레임을 닫을 때의 저장 방법.
        /// </summary>
        public enum FrameSaveOption { NORMAL = 0, No = 1, NotSave = No }

        /// <summary>
        /// 문서 열기 옵션 (bits).
        /// </summary>
        public enum FrameOpenOption : uint { Default = 0, ReadOnly = 1, OpenAsCopy = 2, Hidden = 4, SaveAsConvPdf = 8 }

        /// <summary>
        /// 문서 열기 종류.
        /// </summary>
        public enum OpenType : uint { New = 0, Import = 1 }

        public enum HclFileType { NONE = 0, NETFFICE_PDF }
        public enum HclDocType : uint { Doc_New = 0 }
        public enum HclOpenType : uint { Open_New = 0 }
        public enum HclSaveType : uint { New = 0 }
    }

    /// <summary>
    /// 앱 속성 ID.
    /// </summary>
    public enum AppPropertyID : uint { EquationInputBar = 30, StatusBar = 31 }
}
