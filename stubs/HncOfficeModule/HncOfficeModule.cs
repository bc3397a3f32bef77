// Stand-in for the native office module (HncOfficeModule): the interfaces through which the engine calls back into
// the framework, the crash handler and the web-browser helper. Nothing native is loaded and no dump is uploaded.
namespace HncOfficeModule
{
    /// <summary>What the engine asks of the framework: a message answered by the user (HDialogResult), a file for the recent files.</summary>
    public interface IOfficeFrameworkSiteCli
    {
        int WarningMessage(string message, string caption, int type);
        void AddRecentFile(string path);
    }
    public interface IShapeEngineResSiteCli { }
    public interface IUIEngineResSiteCli { }
    public interface IEditorResSiteCli { }
    public interface ITableResSiteCli { }
    public interface IChartResSiteCli { }
    public interface IDiagramEngineResSiteCli { }

    public static partial class HncUEF
    {
        public static bool FilterSet { get; private set; }
        public static void SetHncUnhandledExceptionFilter() { FilterSet = true; }
        public static void UploadDumpServer(string logPath, string appName) { }
    }

    public static partial class WebBrowserUtil
    {
        public static void Shutdown() { }
    }
}
