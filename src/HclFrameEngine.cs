/*
 * Sets up the application's frame engine on top of the dialog frame engine. The constructor
 * installs this application's recent-file manager and marker setter, and Create returns a fresh
 * engine of the same kind. Init runs the base initialization first, then registers the custom
 * widget loaders, the workspace item factory and the view event handlers. The font combo handler
 * refreshes font data from the current frame before the list opens. The shape gallery handler
 * opens the insert-shape context menu.
 */
using HclLoader = Hcl.Widgets;

using Hnc.Controls.Manager;

namespace Hcl
{
    /// <summary>
    /// Hcl의 FrameEngine
    /// </summary>
    internal partial class HclFrameEngine : HclDlgFrameEngine
    {
        /// <summary>
        /// ctor
        /// </summary>
        public HclFrameEngine()
        {
            // The recent manager and the marker setter are replaced only after the base engine has
            // been initialized.
            InitHclDlgFrameEngine();
            ControlEngine.RecentManager = new HclRecentManager();
            ControlEngine.ActorManager.MarkerSetter = new HclMarkerSetter();
        }

        #region overrides

        /// <summary>
        /// Hcl FramwEngine을 하나 줍니다.
        /// </summary>
        /// <returns></returns>
        public override Hnc.Frame.FrameEngine Create()
        {
            return new HclFrameEngine();
        }

        /// <summary>
        /// 초기화 합니다.
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="versionName"></param>
        /// <param name="appName"></param>
        /// <param name="uxXmlName"></param>
        /// <param name="skinName"></param>
        /// <param name="cultureName"></param>
        /// <param name="helpMainUrl"></param>
        /// <returns></returns>
        public override bool Init(string productName, string versionName, string appName,
            string uxXmlName = null, string skinName = null, string cultureName = null, string helpMainUrl = null)
        {
            // If the base initialization fails, Init returns false and nothing below is
            // registered.
            if (!base.Init(productName, versionName, appName, uxXmlName, skinName, cultureName, helpMainUrl)) return false;

            // Each loader is registered under the widget name used in the UX XML and receives this
            // engine.
            UxXmlLoader.Register(
                Hnc.Frame.Loader.UxXmlLoader.NodeType.Widget, "DefinedNameList",
                new HclLoader.DefinedNameListLoader(this));
            
            UxXmlLoader.Register(
                Hnc.Frame.Loader.UxXmlLoader.NodeType.Widget, "FunctionList",
                new HclLoader.FunctionListLoader(this));
            
            UxXmlLoader.Register(
                Hnc.Frame.Loader.UxXmlLoader.NodeType.Widget, "TextToColumns",
                new HclLoader.TextToColumnsLoader(this));
            
            UxXmlLoader.Register(
                Hnc.Frame.Loader.UxXmlLoader.NodeType.Widget, "PivotList",
                new HclLoader.PivotListLoader(this));
            
            UxXmlLoader.Register(
                Hnc.Frame.Loader.UxXmlLoader.NodeType.Widget, "PivotTree",
                new HclLoader.PivotTreeLoader(this));
            
            UxXmlLoader.Register(
                Hnc.Frame.Loader.UxXmlLoader.NodeType.Widget, "HclRichEdit",
                new HclLoader.HclRichEditLoader(this));

            // Workspace items named in the UX definition are built by HclWorkspaceItemFactory,
            // which falls back to a plain item for unknown ids.
            UxXmlLoader.RegisterWorkspaceItemFactory(new Hcl.Controls.HclWorkspaceItemFactory());

            // Handlers are registered by control id and event name. The clipboard gets both its
            // Initialized and Uninitialized events.
            FrameManager.RegisterEventHandler(
                "IDC_Clipboard",
                "Initialized",
                new Hnc.Controls.Views.ViewEventHandler(clipboard_Initialized));
            
            FrameManager.RegisterEventHandler(
                "IDC_Clipboard",
                "Uninitialized",
                new Hnc.Controls.Views.ViewEventHandler(clipboard_Uninitialized));

            FrameManager.RegisterEventHandler(
                "IDC_InsertShapeToolBoxGallery",
                "ExecuteContextMenu",
                new Hnc.Controls.Views.ViewEventHandler(InsertShapeToolBoxGallery_ExecuteContextMenu));

            FrameManager.RegisterEventHandler(
                "IDC_FontNameCombo",
                "DropDownOpened",
                new Hnc.Controls.Views.ViewEventHandler(fontNameCombo_DropdownOpened));

            return true;
        }

        /// <summary>
        /// 폰트 리스트가 펼쳐질 때 발생하는 이벤트.
        /// </summary>
        private static void fontNameCombo_DropdownOpened(object sender, System.EventArgs eventArgs)
        {
            Hnc.Office.Controls.Widgets.FontNameCombo fontNameCombo = sender as Hnc.Office.Controls.Widgets.FontNameCombo;
            HclFrame frame = HclApp.Instance.Current;
            // Without a current frame the drop-down keeps its existing categories. Otherwise the
            // font info from the frame's marker is installed and the manager is re-initialized,
            // and only then are the combo's categories rebuilt.
            if (frame == null) return;

            (HclApp.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).FontListInfoManager.SetFontListInfo(frame.FrameProxy.GetMarker().GetFontListInfo());
            (HclApp.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).FontListInfoManager.Init();
            fontNameCombo.CreateCategories();
        }

        /// <summary>
        /// 도형 넣기 MenuItemEditor 메뉴의 컨텍스트 메뉴를 실행할 때 발생하는 이벤트.
        /// </summary>
        private static void InsertShapeToolBoxGallery_ExecuteContextMenu(object sender, System.EventArgs eventArgs)
        {
            Hnc.Controls.Widgets.Widget control = sender as Hnc.Controls.Widgets.Widget;
            Hnc.Controls.Views.ViewEventArgs args = eventArgs as Hnc.Controls.Views.ViewEventArgs;

            // Nothing happens unless the event carries ViewEventArgs. The menu is anchored to the
            // sender, and the first added data item is passed as a widget.
            if (null != args)
            {
                HclApp.ContextMenuManager.Open("IDC_InsertShapeMenu", control,
                                               args.AddedDatas[0] as Hnc.Controls.Widgets.Widget, false);
            }
        }
        #endregion
    }
}
