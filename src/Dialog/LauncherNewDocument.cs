/*
 * Builds the launcher's new-document panel as a tile list. The list holds a "new" tile, then
 * downloaded templates (at most 50), then built-in launcher templates, all read from an
 * HclDocTempleteManagerProxy. Template tiles start with blank images of a fixed size. The real
 * preview is loaded on the dispatcher at background priority when an image asks for its source. A
 * double-click or Enter opens the selection: index 0 creates a new document, and other indexes map
 * into the download range or the launcher range by subtracting offsets. Setting the static
 * NeedUpdate makes the list rebuild the next time a panel loads.
 */
using System;
using System.Windows;
using System.Windows.Input;
using SWF = System.Windows.Forms;
using SWM = System.Windows.Media;
using System.IO;

using HC = Hnc.Controls;
using HU = Hnc.Util;
using HCL = Hcl;
using HCA = HclAppModule;
using HM = Hnc.Controls.Manager;
using HD = Hcl.Define.HclDef;
using Hcl.Updater;

namespace Hcl.Dialog
{
    /// <summary>
    /// New文档执行器
    /// </summary>
    public class LauncherNewDocument : Hnc.Controls.Native.LauncherPanel
    {
        #region Static member variables
        
        /// <summary>
        /// 最多显示的模板个数：暂定50
        /// </summary>
        private const int maxDownloadTempleteCount = 50;

        /// <summary>
        /// 模板图片的宽度和高度
        /// 宽度=按实际比例*缩放系数 (原始比例1275*0.107)
        /// 高度=按实际比例*缩放系数 (原始比例1650*0.112)
        /// </summary>
        private const int templeteImageWidth  = 136;
        private const int templeteImageHeight = 186;

        #endregion

        #region Member variables

        /// <summary>
        /// 文档列表
        /// </summary>
        HC.Widgets.List docList = null;
        
        /// <summary>
        /// 文档管理器代理
        /// </summary>
        HCA::HclDocTempleteManagerProxy proxy = null;

        /// <summary>
        /// 下载文档的个数
        /// </summary>
        private int downloadCount = 0;

        /// <summary>
        /// 默认文档的个数
        /// </summary>
        private int defaultCount = 0;

        #endregion

        #region Properties

        /// <summary>
        /// This lets Dispose run its release work only once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// 是否更新
        /// </summary>
        public static bool NeedUpdate { get; set; }

        #endregion
        
        #region Constructor, Destructor

        public LauncherNewDocument(HC::Engine engine)
            : base(engine, "hcell_lc_newdocument.xml")
        {
        }

        /// <summary>
        /// ItemsSource is disposed before the list that holds it, and the proxy is released last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            if (disposing)
            {
                // 释放所有托管资源
                if (this.docList != null)
                {
                    if (this.docList.ItemsSource != null)
                    {
                        this.docList.ItemsSource.Dispose();
                        this.docList.ItemsSource = null;
                    }
                    this.docList.Dispose();
                    this.docList = null;
                }

                if (this.proxy != null)
                {
                    this.proxy.Dispose();
                    this.proxy = null;
                }
            }

            base.Dispose(disposing);

            this.disposed = true;
        }

        #endregion

        #region Overriding methods

        /// <summary>
        /// The proxy and docList must both be set before RefreshListItem, which uses them without
        /// checks.
        /// </summary>
        protected override void OninitPanel()
        {
            base.OninitPanel();

            this.proxy = new HCA::HclDocTempleteManagerProxy();
            if (this.proxy == null)
                return;
            
            this.docList = this.Find("IDC_DocList", true) as HC::Widgets.List;
            this.docList.ContainerType = HC::ContainerType.vscrollTileGrid;

            if (this.docList != null)
            {
                this.docList.Commanding += new EventHandler(docList_Commanding);
                this.docList.ChangeSelectAsFocus = true;
                docList.KeyDown += new System.Windows.Input.KeyEventHandler(docList_KeyDown);
            }

            InitDoc();
            RefreshListItem();
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            
            if (NeedUpdate)
            {
                RefreshListItem();
                NeedUpdate = false;
            }
        }

        #endregion

        #region Member functions

        /// <summary>
        /// 通过启动条打开选中的文档
        /// </summary>
        private void OpenDocumentWithLauncher()
        {
            // Tile layout is: 0 is new, 1 to downloadCount are downloads, and later tiles are
            // launcher templates. For example, with downloadCount 3, tile 2 is download item 1 and
            // tile 5 is launcher item 5-3-1=1.
            if (docList.SelectedIndex == 0)
            {
                // 第一个为新建，就按新建处理
                HCL.HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.Close();
                HCL::HclFileManager.Instance.NewDocument(Hcl.Define.HclDef.FrameMode.Normal);
            }
            else
            {
                string docPath = null;
                if (docList.SelectedIndex <= downloadCount)
                {
                    docPath = proxy.GetDownloadTempleteItemPath(docList.SelectedIndex - 1);
                }
                else
                {
                    docPath = Path.GetFullPath(proxy.GetLauncherTempleteItemPath(docList.SelectedIndex - 
                        this.downloadCount - 1));
                }

                // An empty path leaves the launcher open, because Close comes only after this
                // check.
                if (string.IsNullOrEmpty(docPath))
                {
                    return;
                }
                HCL.HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.Close();
                // The template is opened with the New open type and the ReadOnly frame option.
                HCL::HclFileManager.Instance.OpenDocument(null, docPath, 
                    (uint)HD.OpenType.New, (uint)HD.FrameOpenOption.ReadOnly, null);
            }
        }

        #endregion

        #region Event handler

        /// <summary>
        /// 进行命令处理
        /// </summary>
        void docList_Commanding(object sender, EventArgs e)
        {
            // Only the event named MouseDoubleClick opens a document; other list commands are
            // ignored.
            string eventName = HU.EventUtil.GetEventName(e);

            if (eventName == "MouseDoubleClick")   // List.EventId.MouseDoubleClick
            {
                this.OpenDocumentWithLauncher();
            }
        }

        // 处理回车键
        private void docList_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                OpenDocumentWithLauncher();
            }
        }

        /// <summary>
        /// 刷新列表子项
        /// </summary>
        private void RefreshListItem()
        {
            // Any existing ItemsSource is disposed before a new
            // one is built so its items are released.
            if (this.docList.ItemsSource != null)
            {
                this.docList.ItemsSource.Dispose();
                this.docList.ItemsSource = null;
            }
            // Rows are removed after the old source is released, so the list is empty before the
            // new source is built.
            this.docList.RemoveAll();
            
            HC::DataSource dataSource = new HC::DataSource(HCL.HclApp.ControlEngine);

            // 新建的时候
            HC::ToolTipData td = new HC::ToolTipData();

            // 设置提示
            string str = this.Engine.StringManager.GetString("IDS_LauncherNewDocument");       //新建图文报表
            td.Caption = str;//图文报表的显示标题
            td.ToolTip = str;//图文报表的提示文字

            td.Image = HCL.HclApp.ImageManager.GetImage("launcher_cell_new.png");

            // The new-document tile is added first, so it is index 0, which
            // OpenDocumentWithLauncher and the preview loader rely on.
            dataSource.Add(td);

            proxy.LoadDownloadTemplete();
            this.downloadCount = proxy.GetDownloadTempleteCount();

            // For example, 70 downloads are capped at 50. Entries 50 to 69 get no tile, and the
            // index arithmetic elsewhere uses the capped count.
            if (this.downloadCount > maxDownloadTempleteCount)
            {
                this.downloadCount = maxDownloadTempleteCount; //最多显示50个
            }
            
            for (int i = 0; i < this.downloadCount; i++)
            {
                HC::ToolTipData downloadDoc = new HC::ToolTipData();
                string name = proxy.GetDownloadTempleteItemName(i);
                if (!string.IsNullOrEmpty(name))
                {
                    downloadDoc.Caption = name;
                }
                string info = proxy.GetDownloadTempleteItemDescription(i);
                if (!string.IsNullOrEmpty(info))
                {
                    downloadDoc.ToolTip = info;
                }
                downloadDoc.LabelImage = HCL.HclApp.ImageManager.GetImage("launcher_list_download_mark.png");
                // A blank 136×186 image lets the tile lay out before any preview exists. Its Tag
                // links back to this tile so that Image_RequestSource can find its data.
                downloadDoc.Image = HC::Image.CreateNullImage(HCL.HclApp.ControlEngine, templeteImageWidth, templeteImageHeight);
                downloadDoc.Image.Tag = new HclOwnerDrawUpdater.OwnerDrawingInfo(0, downloadDoc);//预览图
                downloadDoc.Image.RequestSource += new RoutedEventHandler(Image_RequestSource);

                dataSource.Add(downloadDoc);
            }
            

            proxy.LoadLauncherTemplete();
            this.defaultCount = proxy.GetLauncherTempleteItemCount();
            // A negative count is clamped to 0 so the loop adds no tiles.
            if (this.defaultCount < 0)
            {
                this.defaultCount = 0;
            }
            
            for (int i = 0; i < this.defaultCount; i++)
            {
                HC::ToolTipData docDefault = new HC::ToolTipData();
                string name = proxy.GetLauncherTempleteItemName(i);
                if (!string.IsNullOrEmpty(name))
                {
                    docDefault.Caption = name;
                }
                string info = proxy.GetLauncherTempleteItemDescription(i);
                if (!string.IsNullOrEmpty(info))
                {
                    docDefault.ToolTip = info;
                }
                docDefault.Image = HC::Image.CreateNullImage(HCL.HclApp.ControlEngine, templeteImageWidth, templeteImageHeight);
                docDefault.Image.Tag = new HclOwnerDrawUpdater.OwnerDrawingInfo(0, docDefault);//预览图
                docDefault.Image.RequestSource += new RoutedEventHandler(Image_RequestSource);

                dataSource.Add(docDefault);
            }
            
            // The source is assigned only after all tiles are added.
            this.docList.ItemsSource = dataSource;
        }

        /// <summary>
        /// This runs when a tile image asks for its content. It queues at most one background load
        /// per image, and that load swaps the placeholder for the preview file.
        /// </summary>
        private void Image_RequestSource(object sender, RoutedEventArgs e)
        {
            HC::Image image = sender as HC::Image;
            if (image == null || image.Tag == null) //异常判断
            {
                return;
            }
            HclOwnerDrawUpdater.OwnerDrawingInfo info = (HclOwnerDrawUpdater.OwnerDrawingInfo)image.Tag;   
            if (info == null || info.Data == null || info.Data.Image == null)
                return;
            // A pending operation means a load is already queued, so repeated requests do not
            // queue duplicates.
            if (info.Data.Image.DispatcherOperation != null)
                return;
            // 取预览图
            info.Data.Image.DispatcherOperation = System.Windows.Application.Current.Dispatcher.BeginInvoke((System.Action)delegate()
            {
                if (info == null || info.Data == null)
                    return;
                // The load runs only while the image is still not valid, which is the case for the
                // blank placeholder.
                if (info.Data.Image != null && info.Data.Image.IsValid == false)
                {
                	string tempPath = null;
                    // The tile index maps to download and launcher items the same way as in
                    // OpenDocumentWithLauncher.
                    if (info.Data.DataSourceIndex <= downloadCount)
                    {
                        tempPath =  proxy.GetDownloadTempleteItemLauncherImagePath(info.Data.DataSourceIndex - 1,
                                templeteImageWidth, templeteImageHeight);
                    }
                    else
                    {
                        tempPath = proxy.GetLauncherTempleteItemImagePath(info.Data.DataSourceIndex - 
                            downloadCount - 1, templeteImageWidth, templeteImageHeight);
                    }

                    // If no preview file exists at the returned path, the placeholder stays.
                    if (!System.IO.File.Exists(tempPath))
                    {
                        return;
                    }
                    
                    info.Data.Image = Hcl.HclApp.ImageManager.GetFullPathImage(tempPath);
                }
            }, System.Windows.Threading.DispatcherPriority.Background);
            
            // Both Aborted and Completed clear the operation through
            // HC.Image.ResetDispatcherOperation, so the check above lets a later request queue
            // again.
            info.Data.Image.DispatcherOperation.Aborted += delegate(object obj, EventArgs args)
            {
                HC::Image.ResetDispatcherOperation(info.Data.Image);
            };
            info.Data.Image.DispatcherOperation.Completed += delegate(object obj, EventArgs args)
            {
                HC::Image.ResetDispatcherOperation(info.Data.Image);
            };
        }

        private void InitDoc()
        {
            if (this.proxy == null)
            {
                return;
            }

            int count = proxy.GetDocTempleteGroupCount();
        }

        #endregion
    }

}
