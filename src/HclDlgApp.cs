using Hnc.Controls;
using Hnc.Frame;
using HclAppModule;

namespace Hcl
{
    /// <summary>
    /// Holds the frame engine and its managers for the frames and the dialogs, the application's properties,
    /// and where the current marker and the open documents are found.
    /// </summary>
    public sealed class HclDlgApp
    {
        private static HclDlgApp s_Instance;

        public static HclDlgApp Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new HclDlgApp();
                return s_Instance;
            }
        }

        private HclDlgApp()
        {
            AppProperty = new HclAppProperty();
        }

        public FrameEngine FrameEngine { get; set; }
        public HclAppProperty AppProperty { get; private set; }
        public ICurrentMakerGetter CurrentMakerGetter { get; set; }
        public IDocumentsManager DocumentsManager { get; set; }

        public static Engine ControlEngine { get { return Instance.FrameEngine.ControlEngine; } }
        public static CommandManager CommandManager { get { return Instance.FrameEngine.CommandManager; } }
        public static Hnc.Frame.Loader.UxXmlLoader UxXmlLoader { get { return Instance.FrameEngine.UxXmlLoader; } }
        public static FrameManager FrameManager { get { return Instance.FrameEngine.FrameManager; } }
        public static DataSourceManager DataSourceManager { get { return Instance.FrameEngine.DataSourceManager; } }
        public static Hnc.Office.Dlg.OfficeFramework Framework { get { return ControlEngine.Framework as Hnc.Office.Dlg.OfficeFramework; } }
        public static Hnc.Controls.Manager.ContextMenuManager ContextMenuManager { get { return ControlEngine.ContextMenuManager; } }
        public static Hnc.Controls.Manager.ActorManager ActorManager { get { return ControlEngine.ActorManager; } }
        public static Hnc.Controls.Manager.StringManager StringManager { get { return ControlEngine.StringManager; } }
        public static Hnc.Controls.Manager.PathManager PathManager { get { return ControlEngine.PathManager; } }
        public static Hnc.Controls.Manager.ImageManager ImageManager { get { return ControlEngine.ImageManager; } }
        public static Hnc.Controls.Manager.SkinManager SkinManager { get { return ControlEngine.SkinManager; } }
        public static Hnc.Controls.Manager.RecentManager RecentManager { get { return ControlEngine.RecentManager; } }

        /// <summary>
        /// Makes the dialog of the program's class with the given name for the marker; a name the program has no class
        /// for is the maker's dialog, which works on the parameter set it is handed (the picture-compress dialog, for
        /// one); null for no name.
        /// </summary>
        public static Hcl.Dialog.HclParameterSetDlg CreateDlg(string dlgName, HclMarker marker)
        {
            if (string.IsNullOrEmpty(dlgName))
                return null;

            System.Type type = typeof(HclDlgApp).Assembly.GetType("Hcl.Dialog." + dlgName);
            if (type != null && !typeof(Hcl.Dialog.HclParameterSetDlg).IsAssignableFrom(type))
                return null;

            Hcl.Dialog.HclParameterSetDlg dlg = type == null ? new Hcl.Dialog.HclParameterSetDlg(ControlEngine, null)
                : (Hcl.Dialog.HclParameterSetDlg)System.Activator.CreateInstance(type, ControlEngine);
            dlg.Marker = marker;
            return dlg;
        }

        /// <summary>
        /// The current frame's marker, or null when there is none.
        /// </summary>
        public static HclMarker CurrentMarker
        {
            get { return Instance.CurrentMakerGetter == null ? null : Instance.CurrentMakerGetter.GetCurrentMarker(); }
        }
    }
}
