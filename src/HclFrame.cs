/*
 * Wraps one top-level application window. The constructor builds the frame and document-side
 * helpers, asks the application's frame manager for a window, and hooks that window's events to
 * handlers that mostly forward to FrameProxy or DocProxy. DocProxy stays null until NewDocument
 * attaches it, so most members check it and FrameProxy for null and return a default when either
 * is missing. Switching between the NORMAL and PREVIEW layouts swaps the view, menu tabs, status
 * bar, workspaces and tool area, and saves the earlier state so it can be restored. Closing runs
 * in this order: the Closing handler, which may cancel, then the Closed handler, then Dispose,
 * which unhooks events and removes the frame from the application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

using Hnc.Controls;
using Hnc.Controls.Native;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hnc.Frame;
using Hnc.Office.Controls.Widgets;
using Hnc.Office.Util;

using Hcl;
using Hcl.Actor;
using Hcl.Layout;
using Hcl.Define;
using Hcl.Workspace;

using HclAppModule;
using HclParameterSet = HncParameterSetModule.HncParameterSet;
using HclAction = HncParameterSetModule.HncAction;
using System.Windows.Input;


namespace Hcl
{
    /// <summary>
    /// HCell程序中的窗体类。
    /// </summary>
    public sealed class HclFrame : IHclFrameSiteCli
    {
        /// <summary>
        /// Created by the frame manager in the constructor and set to null in Dispose after its
        /// events are removed. The status bar refresh that KeyDown queues tests this field again,
        /// because the frame may be disposed before that refresh runs.
        /// </summary>
        private FrameWindow frameWindow = null;

        /// <summary>
        /// Cached in the constructor so that UnregisterEvent removes the UxXmlChanged handler from
        /// the same object RegisterEvent added it to.
        /// </summary>
        private FrameManager frameManager = null;

        /// <summary>
        /// Holds the layout views. The active layout type it reports decides the shortcut mode,
        /// which status bar view is used for text, and whether split positions apply.
        /// </summary>
        private HclLayoutManager layoutManager = null;

        private HclStatusbarManager statusbarManager = null;

        /// <summary>
        /// Menu tab ids for each layout, keyed by the integer value of HclDef.FrameLayout. Only
        /// NORMAL and PREVIEW get entries, so ChangeFrameLayout leaves the tabs alone for any other
        /// layout.
        /// </summary>
        private Dictionary<int, List<string>> m_LayoutTabs = null;

        /// <summary>
        /// Shared with FrameProxy. It receives the window once the window exists, and it is the
        /// first member released in Dispose.
        /// </summary>
        private FrameAutomationSite frameAutomationSite = null;

        /// <summary>
        /// Set at the end of Dispose. It turns repeat Dispose calls into no-ops, and it stops a
        /// queued search action from running on a torn-down frame.
        /// </summary>
        private bool disposed = false;

        public FrameWindow FrameWindow
        {
            get { return this.frameWindow; }
        }

        /// <summary>
        /// Created in the constructor and set to null in Dispose. Event handlers that can fire
        /// during or after teardown check it before forwarding.
        /// </summary>
        public HclFrameProxy FrameProxy
        {
            get;
            private set;
        }

        /// <summary>
        /// Null until NewDocument fetches it from FrameProxy. Until then, the document queries
        /// below return null and toolbox and caption updates do nothing.
        /// </summary>
        public HclDocProxy DocProxy
        {
            get;
            private set;
        }

        public HclLayoutManager LayoutManager
        {
            get { return this.layoutManager; }
        }

        public HclStatusbarManager StatusbarManager
        {
            get { return statusbarManager; }
        }

        /// <summary>
        /// Passed to FrameProxy.OnClosingFrame during Closing. CloseFrame sets it, and Closing
        /// resets it to NORMAL afterwards, so a later close starts from the default.
        /// </summary>
        private HclDef.FrameSaveOption SaveOption { get; set; }

        /// <summary>
        /// Becomes true in the Loaded handler. While it is still false, InitFrameLayout collapses
        /// the new view, and the Loaded handler makes that view visible again.
        /// </summary>
        private bool FrameLoaded { get; set; }

        /// <summary>
        /// Set by the Closed handler. The interface CloseFrame returns it, so a close that Closing
        /// cancels reports false.
        /// </summary>
        private bool FrameClosed { get; set; }

        /// <summary>
        /// Tool area state from before preview was entered. Preview forces the area open, and the
        /// return to NORMAL toggles it closed again when this is false.
        /// </summary>
        private bool OldToolAreaExpanded { get; set; }

        /// <summary>
        /// Tab selected before preview was entered. It is reselected when the frame leaves preview,
        /// if it is not empty.
        /// </summary>
        private string OldSelectedMenuTabId { get; set; }

        /// <summary>
        /// LastMenuTabId saved on entering preview and written back to the window on leaving it.
        /// </summary>
        private string OldLastMenuTabId { get; set; }

        /// <summary>
        /// The order matters here. FrameProxy and the layout manager take this instance, the
        /// automation site can only get the window after CreateFrame, and frameManager must be set
        /// before RegisterEvent subscribes to it.
        /// </summary>
        public HclFrame()
        {
            frameAutomationSite = new FrameAutomationSite();
            FrameProxy = new HclFrameProxy(this, frameAutomationSite);
            this.layoutManager = new HclLayoutManager(this);
            this.statusbarManager = new HclStatusbarManager();

            // The Closed handler is passed to CreateFrame here rather than subscribed in
            // RegisterEvent, so UnregisterEvent never removes it.
            this.frameWindow = HclApp.FrameManager.CreateFrame(
                    new FrameEventHandler(frameWindow_Closed), false, true);
            frameAutomationSite.FrameWindow = FrameWindow;
            this.m_LayoutTabs = new Dictionary<int, List<string>>();
            // Both tab lists are built once here and reused by ChangeFrameLayout on every layout
            // switch.
            this.m_LayoutTabs.Add((int)HclDef.FrameLayout.NORMAL, GetLayoutTab(HclDef.FrameLayout.NORMAL));
            this.m_LayoutTabs.Add((int)HclDef.FrameLayout.PREVIEW, GetLayoutTab(HclDef.FrameLayout.PREVIEW));
            this.frameManager = HclApp.FrameManager;
            this.SaveOption = HclDef.FrameSaveOption.NORMAL;
            this.FrameClosed = false;
            this.OldToolAreaExpanded = true;
            this.FrameWindow.OleClientAppIconPath = "hcell.ico";

            RegisterEvent();
        }
		
		/// <summary>
		/// The Closed handler calls this, so closing the window releases the whole frame.
		/// </summary>
		public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Each member is released only if it is not null and is then set to null. The order is:
        /// automation site, open workspaces, status bar, layout, document proxy, frame proxy, tab
        /// lists, window events, and finally removal from the application. With disposing false,
        /// only the flag is set.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                if (frameAutomationSite != null)
                {
                    frameAutomationSite.Dispose();
                    frameAutomationSite = null;
                }
                if (FrameWindow != null && FrameWindow.WorkspaceManager != null)
                {
                    // Workspaces are closed while frameWindow is still set. The field is cleared
                    // further down.
                    FrameWindow.WorkspaceManager.CloseAllWorkspaces();
                }
                if (this.statusbarManager != null)
                {
                    this.statusbarManager.Dispose();
                    this.statusbarManager = null;
                }
                if (this.layoutManager != null)
                {
                    this.layoutManager.Dispose();
                    this.layoutManager = null;
                }
                if (DocProxy != null)
                {
                    DocProxy.Dispose();
                    DocProxy = null;
                }
                if (FrameProxy != null)
                {
                    FrameProxy.Dispose();
                    FrameProxy = null;
                }
                if (this.m_LayoutTabs != null)
                {
                    foreach (List<string> tabs in this.m_LayoutTabs.Values)
                    {
                        tabs.Clear();
                    }
                    this.m_LayoutTabs.Clear();
                    this.m_LayoutTabs = null;
                }

                if (frameWindow != null)
                {
                    // This comes before frameWindow is cleared, because UnregisterEvent
                    // dereferences the window and its launcher.
                    UnregisterEvent();

                    frameWindow = null;
                }
                // Runs last, after every member has been released, and runs even if the window
                // reference was already null.
                HclApp.Instance.RemoveFrame(this);
            }

            this.disposed = true;
        }

        /// <summary>
        /// Once the window has loaded, the progress bar is created and plugin, XLL and workspace
        /// modules are registered with the proxy. After that, the view that InitFrameLayout may
        /// have collapsed is made visible.
        /// </summary>
        private void frameWindow_Loaded(FrameWindow frame)
        {
            if (FrameProxy != null)
            {
                ProgressBarHwndHostWidget.CreateStatusProgressBar(frame);
                FrameProxy.RegisterStartPluginActionModule();
                FrameProxy.RegisterXllActionModule();
                FrameProxy.RegisterStartPluginWorkspaceModule();

                // Has an effect only when the framework reports the TFOffice option;
                // DisableTFOfficeWorkspaceItem makes that check.
                DisableTFOfficeWorkspaceItem("IDC_WORKSPACE_Dic");
            }

            // Set before UpdateLayout, so any later InitFrameLayout call leaves the view visible.
            FrameLoaded = true;

            FrameWindow.UpdateLayout();

            if (frameWindow.View != null && frameWindow.View.Visibility != Visibility.Visible)
            {
                frameWindow.View.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// When the frame is in preview and the command run by EndPreview reports success, the
        /// close is cancelled and the window stays open in its new layout. A further close request
        /// is then needed.
        /// </summary>
        private void frameWindow_Closing(object sender, CancelEventArgs e)
        {
            if (EndPreview())
            {
                e.Cancel = true;
                return;
            }
 
            // With a document attached, the proxy decides with the stored SaveOption whether the
            // close may go on, and a false result cancels it. Without a document, no check is
            // made.
            if (FrameProxy != null && DocProxy != null && !FrameProxy.OnClosingFrame((int)this.SaveOption))
            {
                e.Cancel = true;
            }
            // Reset whether or not the close was cancelled, so an option passed to CloseFrame
            // applies to a single attempt only.
            this.SaveOption = HclDef.FrameSaveOption.NORMAL;
        }

        /// <summary>
        /// Marks the frame closed first, so CloseFrame(int) can report it. It then releases the XLL
        /// action module while FrameProxy still exists and disposes the frame.
        /// </summary>
        private void frameWindow_Closed(FrameWindow frame)
        {
            this.FrameClosed = true;

            if (FrameProxy != null)
            {
                FrameProxy.UnRegisterXllActionModule();
            }
            Dispose();
        }

        /// <summary>
        /// Tells the native side that the frame gained focus. The Deactivated handler below sends
        /// false.
        /// </summary>
        private void frameWindow_Activated(FrameWindow frame)
        {
            if (FrameProxy != null)
            {
                FrameProxy.OnActivate(true);
            }
        }
        private void frameWindow_Deactivated(FrameWindow frame)
        {
            if (FrameProxy != null)
            {
                FrameProxy.OnActivate(false);
            }
        }

        /// <summary>
        /// No shortcut is processed without a proxy, or when the document reports shortcuts as
        /// disabled. NORMAL uses EDIT_VIEW mode and PREVIEW uses PREVIEW mode. Any other layout
        /// uses EDIT_VIEW only when the key came from the view host.
        /// </summary>
        private void frameWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (FrameProxy == null)
            {
                return;
            }
            if (DocProxy != null && !DocProxy.IsEnableShortCut())
            {
                return;
            }
            if (layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.NORMAL)
            {
                e.Handled = frameWindow.ProcessShortCut(e, ShortCutMode.EDIT_VIEW, true) == true;
            }
            else if (layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.PREVIEW)
            {
                e.Handled = frameWindow.ProcessShortCut(e, ShortCutMode.PREVIEW, true) == true;
            }
            else if (e.Source is Hcl.View.HclViewHost)
            {
                e.Handled = frameWindow.ProcessShortCut(e, ShortCutMode.EDIT_VIEW, true) == true;
            }

            // The status bar refresh is queued at SystemIdle, behind the work the shortcut
            // triggered. The lambda checks the window again because the frame may have been
            // disposed before it runs.
            if (frameWindow != null && frameWindow.StatusBarPanel != null)
            {
                frameWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (frameWindow != null && frameWindow.StatusBarPanel != null)
                    {
                        frameWindow.StatusBarPanel.Update(-1);
                    }
                }), System.Windows.Threading.DispatcherPriority.SystemIdle, null);
            }
        }

        /// <summary>
        /// The new size is truncated to whole units, so a width of 800.6 is sent as 800.
        /// LayoutUpdated is called on every size event while a proxy exists, even when neither
        /// dimension changed.
        /// </summary>
        private void frameWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (FrameProxy != null)
            {
				if (e.WidthChanged || e.HeightChanged)
				{
					FrameProxy.OnSizeChanged((int)e.NewSize.Width, (int)e.NewSize.Height);
				}
                FrameProxy.LayoutUpdated();
            }

        }

        /// <summary>
        /// Runs an action with the typed text, queued at Send priority. The disposed check skips it
        /// if the frame has been torn down before the queued work runs.
        /// </summary>
        private void frameWindow_SearchTextChanged(object sender, string e)
        {
            FrameWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
				if (!this.disposed)
				{
					// The action first fills the new set with its defaults, and then three entries
					// are overwritten, the last with the search text. The set and the action are
					// disposed before focus goes back to the quick-search box.
					HclAction action = CreateAction(34263);
					HclParameterSet set = new HclParameterSet(1309);
					action.GetDefault(set);
					set.SetInt(16401, 5, 0);
					set.SetInt(16419, 5, 1);
					set.SetString(16385, e);
					action.Execute(set);
					set.Dispose();
					action.Dispose();
					FrameWindow.MoveFocusQuickSearchEdit();
				}
            }), System.Windows.Threading.DispatcherPriority.Send, null);
        }

        /// <summary>
        /// The proxy sees each message first, and a message it handles is marked handled and goes
        /// no further. Otherwise WM_COMMAND, WM_CONTEXTMENU and WM_DROPFILES are handled here.
        /// Every path returns IntPtr.Zero.
        /// </summary>
        private IntPtr frameWindow_WindowMessageProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (FrameProxy != null && FrameProxy.PreTranslateMessage(hwnd, msg, wParam, lParam))
            {
                handled = true;
                return IntPtr.Zero;
            }

            switch (msg)
            {
                case  (int)WindowMessage.WM_COMMAND:
                    // The command id is the low 16 bits of wParam. For example, wParam 0x00018001
                    // gives 0x8001, which is 32769.
                    int cmd = wParam.ToInt32() & 0xFFFF;
                    // The message is marked handled only when the id matches and the proxy reports
                    // that it closed the in-place item.
                    if (cmd == 24064 && FrameProxy.OleCloseInplaceItem())
                    {
                        handled = true;
                    }
                    // Both bounds are exclusive, so 32769 reaches the proxy's command handler and
                    // 32768 does not. The handler may set handled itself.
                    if(cmd > 32768 && cmd < 57343)
                    {
                        FrameProxy.OnCommandAction(cmd, ref handled);
                    }
                    break;
                case (int)WindowMessage.WM_CONTEXTMENU:
                    {
                        // The status bar's context menu opens only when the pointer is over the
                        // status bar panel and preview is off. The tooltip is hidden in every case.
                        bool isMouseOverStatusBar = FrameWindow.StatusBarPanel.GetNativeImpl().IsMouseOver;
                        if (isMouseOverStatusBar && !IsPreview())
                        {
                            HclApp.Framework.PopupMenu((int)ContainerType.Statusbar);
                        }

                        HclApp.Framework.HideToolTip();
                        break;
                    }
                case (int)WindowMessage.WM_DROPFILES:
                    // The paths come from the drop handle in wParam. The frame is activated before
                    // the files are opened, and an empty or null result does nothing.
                    string[] files = FrameProxy.GetDropFilesPath(wParam);
                    if (files != null && files.Length > 0)
                    {
                        FrameProxy.OnActivate(true);
                        HclDropFile.DropFiles(this, files);
                    }
                    break;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Lets the proxy react when the user switches menu tabs.
        /// </summary>
        private void frameWindow_MenuTabChanged(object sender, EventArgs e)
        {
            if (FrameProxy != null)
            {
                FrameProxy.OnMenuTabChanged();
            }
        }

        /// <summary>
        /// Focus moves to the active layout's view through the layout manager.
        /// </summary>
        private void FrameWindow_FocusedOnEditingView(object sender, RoutedEventArgs e)
        {
            if (layoutManager != null)
            {
                layoutManager.SetFocus();
            }
        }

        /// <summary>
        /// Only file drops are accepted. Other data, or a file list that is null or empty, is
        /// ignored.
        /// </summary>
        private void FrameWindow_Drop(object sender, DragEventArgs e)
        {
            string[] fileList = null;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                fileList = e.Data.GetData(DataFormats.FileDrop, true) as string[];

            if (fileList == null || fileList.Length == 0)
                return;

            HclDropFile.DropFiles(this, fileList);
        }

        /// <summary>
        /// Rebuilds the range or object tool tabs from the current selection.
        /// </summary>
        private void FrameWindow_UpdateMenuTabRequested(object sender, EventArgs e)
        {
            UpdateToolBox();
        }

        /// <summary>
        /// When the frame manager raises UxXmlChanged, the caption and the tool tabs are both
        /// recomputed.
        /// </summary>
        private void FrameManager_UxXmlChanged(object sender, EventArgs e)
        {
            UpdateCaption();
            UpdateToolBox();
        }

        private void FrameWindow_MnemonicEnabledChanged(object sender, bool value)
        {

        }

        /// <summary>
        /// Queued at Background priority, below input and rendering work. It installs the NORMAL
        /// layout if the window has no view yet, then refreshes the layout and the caption.
        /// </summary>
        private void FrameWindow_Launcher_Closed(object sender, EventArgs e)
        {
            frameWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                InitFrameLayout();
                UpdateLayout(-1);
                UpdateCaption();

            }), System.Windows.Threading.DispatcherPriority.Background, null);
        }

        /// <summary>
        /// A single element moves between the window's View slot and its in-place slot. On
        /// deactivation, the command with id 53370 runs with this frame's marker, if that command
        /// exists.
        /// </summary>
        private void FrameWindow_ActiveOleInPlaceChanged(bool active)
        {
            FrameworkElement ole = null;
            if (active)
            {
                // OLE객체 활성화
                // 현재 프레임 UI를 숨기고 OLE객체 UI를 표시한다.
                ole = frameWindow.View;
                // The View slot is emptied before the same element is handed to the in-place slot,
                // so the element sits in only one slot at a time.
                frameWindow.View = null;
                FrameWindow.SetOleInPlaceUIElement(active, ole);
                ole.Visibility = Visibility.Visible;
            }
            else
            {
                // OLE객체 비활성화
                // OLE UI를 숨기고 현재 프레임 UI를 표시한다.
                ole = FrameWindow.GetOleInPlaceUIElement();
                FrameWindow.SetOleInPlaceUIElement(active, null);
                // The element is put back only while the View slot is still empty, so a view set
                // elsewhere in the meantime is kept.
                if (FrameWindow.View == null && ole != null)
                {
                    FrameWindow.View = ole;
                }

                HclCommand cmd = HclApp.CommandManager.GetCommand(53370) as HclCommand;
                if (cmd != null)
                {
                    HclApp.ActorManager.Run(cmd, FrameProxy.GetMarker());
                }
            }
            
        }

        /// <summary>
        /// Passes idle time to the proxy. Nothing happens after disposal, when FrameProxy is null.
        /// </summary>
        public void OnIdle()
        {
            if (FrameProxy != null)
            {
                FrameProxy.OnIdle();
            }
        }

        /// <summary>
        /// The NORMAL layout is installed unless the launcher is showing, and the caption is
        /// refreshed before the window is shown or hidden. The progress bar is enabled at Loaded
        /// priority, queued before Show, so it runs after the window has been laid out.
        /// </summary>
        public void ShowFrame(bool isShow)
        {
            if (frameWindow == null)
            {
                return;
            }
            if (!frameWindow.Launcher.IsShow())
            {
                InitFrameLayout();
            }
            UpdateCaption();

            if (isShow)
            {
                frameWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    ProgressBarHwndHostWidget.EnableStatusProgressBar(frameWindow, true); 
                }), System.Windows.Threading.DispatcherPriority.Loaded, null);

                frameWindow.Show();
            }
            else
            {
                frameWindow.Hide();
            }
        }

        /// <summary>
        /// Returns the proxy's result, or -1 without a proxy. DocProxy is fetched only on the first
        /// call, so later calls keep the first document proxy.
        /// </summary>
        public int NewDocument()
        {
            if (FrameProxy != null)
            {
                int nRet = FrameProxy.NewDocument();
                if (DocProxy == null)
                {
                    DocProxy = FrameProxy.GetDocProxy();
                }
                return nRet;
            }
            else
            {
                return -1;
            }
        }
        
        /// <summary>
        /// Returns false without a proxy. A null path and HclFileType.NONE are passed on to the
        /// proxy unchanged.
        /// </summary>
        public bool SaveDocument(uint saveattr, string path = null, HclDef.HclFileType fileType = HclDef.HclFileType.NONE)
        {
            if (FrameProxy == null)
                return false;

            return FrameProxy.SaveDocument(path, (int)fileType, saveattr);
        }

        public bool CloseDocument()
        {
            if (FrameProxy == null)
                return false;

            return FrameProxy.CloseDocument();
        }

        /// <summary>
        /// The option is stored for the Closing handler, which may still cancel the close. After a
        /// cancelled close, the option has already been reset to NORMAL.
        /// </summary>
        public void CloseFrame(HclDef.FrameSaveOption option = HclDef.FrameSaveOption.NORMAL)
        {
            this.SaveOption = option;
            FrameWindow.Close();
        }

        /// <summary>
        /// True once NewDocument has attached a document proxy, and false again after Dispose.
        /// </summary>
        public bool IsAttachDocument()
        {
            if (DocProxy == null)
            {
                return false;
            }
            return true;
        }

        public String GetDocumentPath()
        {
            if (DocProxy == null)
            {
                return null;
            }
            return DocProxy.GetDocumentPath();
        }

        public String GetDocumentTitle()
        {
            if (DocProxy == null)
            {
                return null;
            }
            return DocProxy.GetDocumentTitle();
        }

        public String GetDocumentFullName()
        {
            if (DocProxy == null)
            {
                return null;
            }
            return DocProxy.GetDocumentFullName();
        }

        /// <summary>
        /// Does anything only while the window has no view, so repeat calls are no-ops once a
        /// layout is installed. It always starts in NORMAL. Before Loaded, the view is collapsed
        /// and the Loaded handler shows it. The selection is initialized only when a document
        /// exists.
        /// </summary>
        private void InitFrameLayout()
        {
            if (layoutManager != null && this.frameWindow.View == null)
            {
                this.layoutManager.SetActiveLayout(HclDef.FrameLayout.NORMAL);
                this.frameWindow.View = layoutManager.GetLayout(HclDef.FrameLayout.NORMAL);

                if (!FrameLoaded)
                {
                    frameWindow.View.Visibility = Visibility.Collapsed;
                }
                if (DocProxy != null)
                {
                    DocProxy.InitSelection();
                }
                
                HclApp.Instance.ClearNativeMemory(true);
            }
        }

        /// <summary>
        /// Asking for the layout that is already active does nothing, and so does calling after
        /// disposal. Otherwise the view, tabs, bars and workspaces change together, and the proxy
        /// is told the frame is active again. For example, (int)PREVIEW while NORMAL is active
        /// installs the preview layout and hides the toolbar panel.
        /// </summary>
        public void SetActiveLayout(int layoutType)
        {
            HclDef.FrameLayout curLayout = HclDef.FrameLayout.NORMAL;

            if (layoutManager != null)
            {
                curLayout = layoutManager.GetActiveLayoutType();

                if ((int)curLayout != layoutType)
                {
                    //레이아웃 변경
                    layoutManager.SetActiveLayout((HclDef.FrameLayout)layoutType);
                    FrameWindow.View = layoutManager.GetLayout((HclDef.FrameLayout)layoutType);

                    ChangeFrameLayout((HclDef.FrameLayout)layoutType);

                    FrameProxy.OnActivate(true);
                }
            }
        }

        /// <summary>
        /// Returns false after disposal, because layoutManager is null then.
        /// </summary>
        public bool IsPreview()
        {
            if(layoutManager == null)
            {
                return false;
            }
            return layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.PREVIEW;
        }

        /// <summary>
        /// True only when PREVIEW is active, the command with id 53314 exists, and running it with
        /// this frame's marker succeeds. Closing uses this result to cancel a close.
        /// </summary>
        public bool EndPreview()
        {
            if (layoutManager == null)
            {
                return false;
            }
            if (layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.PREVIEW)
            {
                HclCommand cmd = HclApp.CommandManager.GetCommand(53314) as HclCommand;
                if (cmd != null)
                {
                    return HclApp.ActorManager.Run(cmd, FrameProxy.GetMarker());
                }
            }
            return false;
        }


        /// <summary>
        /// Runs through the shared action manager, passing this frame's marker. HasParam below is
        /// the only action query that does not pass it.
        /// </summary>
        public bool ExecuteAction(int actionID)
        {
            return HclActionManager.GetInstance().ExecuteAction(FrameProxy.GetMarker(), actionID);
        }

        public bool ExecuteSetAction(int actionID, HclParameterSet set)
        {
            return HclActionManager.GetInstance().ExecuteAction(FrameProxy.GetMarker(), actionID, set);
        }

        /// <summary>
        /// Creates a throwaway action only to fill set with its defaults, then disposes it. Returns
        /// false when the action cannot be created, and leaves set untouched in that case.
        /// </summary>
        public bool GetDefault(int actionID, HclParameterSet set)
        {
            HclAction action = CreateAction(actionID);
            if (action == null)
            {
                return false;
            }
            bool ret = action.GetDefault(set);
            action.Dispose();
            return ret;
        }

        public HclAction CreateAction(int actionID)
        {
            return HclActionManager.GetInstance().CreateAction(FrameProxy.GetMarker(), actionID);
        }

        public bool IsEnabledAction(int actionID)
        {
            return HclActionManager.GetInstance().IsEnabledAction(FrameProxy.GetMarker(), actionID);
        }

        /// <summary>
        /// Returns false when there is no proxy or the proxy returns no UI helper.
        /// </summary>
        public bool IsCheckedAction(int actionID)
        {
            if (GetUIHelper() == null)
            {
                return false;
            }
            return GetUIHelper().IsCheckedAction(actionID);
        }

        public bool HasParam(int actionID)
        {
            return HclActionManager.GetInstance().HasParam(actionID);
        }

        public bool IsChangedColorScheme(HclParameterSet colorSchemeSet)
        {
            return true;
        }

        /// <summary>
        /// The image manager supplies the drawn item for the control, group and item at the given
        /// size. The result is IntPtr.Zero without a proxy or an image manager.
        /// </summary>
        public IntPtr GetOwnerDrawItem(int ctrlID, int groupIndex, int itemIndex, int imageWidth, int imageHeight, bool isEnabled)
        {
            if (FrameProxy == null)
            {
                return IntPtr.Zero;
            }
            UIImageManager imgMgr = FrameProxy.GetUIImageManager();
            if (imgMgr != null)
            {
                return imgMgr.GetDrawItem(ctrlID, groupIndex, itemIndex, imageWidth, imageHeight);
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Returns false when there is no proxy or no image manager, so no reset is reported.
        /// </summary>
        public bool IsResetOwnerDraw(int ctrlID, int groupIndex, int itemIndex, int imageWidth, int imageHeight)
        {
            if (FrameProxy == null)
            {
                return false;
            }
            UIImageManager imgMgr = FrameProxy.GetUIImageManager();
            if (imgMgr != null)
            {
                return imgMgr.IsResetOwnerDraw(ctrlID, groupIndex, itemIndex, imageWidth, imageHeight);
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string, not null, when there is no proxy or no image manager.
        /// </summary>
        public string GetOwnerDrawItemCaption(int ctrlID, int groupIndex, int itemIndex)
        {
            if (FrameProxy == null)
            {
                return "";
            }
            UIImageManager imgMgr = FrameProxy.GetUIImageManager();
            if (imgMgr != null)
            {
                return imgMgr.GetOwnerDrawItemCaption(ctrlID, groupIndex, itemIndex);
            }
            return "";
        }

        public UIHelper GetUIHelper()
        {
            if (FrameProxy == null)
            {
                return null;
            }
            return FrameProxy.GetUIHelper();
        }

        /// <summary>
        /// Only the ref values whose keys appear in the saved option list are written, and the
        /// others keep what the caller passed. Numbers are read with short.Parse, so text that is
        /// not numeric or lies outside -32768..32767 raises an exception out of this method.
        /// </summary>
        public void GetSavePdfOptions(ref int nRange, ref int nTarget, ref int nQuality, ref int nHiddenSheet, ref int nStartPage, ref int nEndPage)
        {
            OfficeRecentManager officeRecentMgr = HclApp.ControlEngine.RecentManager as OfficeRecentManager;
            if (officeRecentMgr != null)
            {
                List<KeyValuePair<string, string>> pdfOption = new List<KeyValuePair<string, string>>();
                officeRecentMgr.GetSaveAsPdfOption(ref pdfOption);

                foreach (var item in pdfOption)
                {
                    switch (item.Key)
                    {
                        case "Range":
                            nRange = short.Parse(item.Value);
                            break;
                        case "StartPage":
                            nStartPage = short.Parse(item.Value);
                            break;
                        case "EndPage":
                            nEndPage = short.Parse(item.Value);
                            break;
                        case "Target":
                            nTarget = short.Parse(item.Value);
                            break;
                        case "HiddenSheet":
                            // Only ever writes 1. "True" sets nHiddenSheet to 1, and "False"
                            // leaves the caller's value unchanged.
                            if (bool.Parse(item.Value))
                            {
                                nHiddenSheet = 1;
                            }
                            break;
                        case "Quality":
                            nQuality = short.Parse(item.Value);
                            break;
                    }
                }
            }
        }

        public void SetFocusMainView()
        {
            if (layoutManager != null)
            {
                layoutManager.SetFocus();
            }
        }

        /// <summary>
        /// Returns false without a proxy; otherwise returns the proxy's result for the verb index.
        /// </summary>
        public bool DoVerbOleClient(int index)
        {
            if (FrameProxy == null)
            {
                return false;
            }
            return FrameProxy.DoVerbOleClient(index);
        }

        /// <summary>
        /// Hooks the window, its launcher when there is one, and the frame manager. The Closed
        /// handler is not subscribed here because it was passed to CreateFrame.
        /// </summary>
        private void RegisterEvent()
        {
            frameWindow.Loaded += new FrameEventHandler(frameWindow_Loaded);
            frameWindow.Activated += new FrameEventHandler(frameWindow_Activated);
            frameWindow.Deactivated += new FrameEventHandler(frameWindow_Deactivated);
            frameWindow.Closing += new CancelEventHandler(frameWindow_Closing);
            frameWindow.KeyDown += new KeyEventHandler(frameWindow_KeyDown);
            frameWindow.SearchTextChanged += new StringEventHandler(frameWindow_SearchTextChanged);
            frameWindow.SizeChanged += new SizeChangedEventHandler(frameWindow_SizeChanged);
            frameWindow.WindowMessageProc += new WindowMessageProcHandler(frameWindow_WindowMessageProc);
            frameWindow.MenuTabChanged += new EventHandler(frameWindow_MenuTabChanged);
            frameWindow.FocusedOnEditingView += new RoutedEventHandler(FrameWindow_FocusedOnEditingView);
            frameWindow.Drop += new DragEventHandler(FrameWindow_Drop);
            frameWindow.MenuTabClosed += new EventHandler<MenuTabClosingEventArgs>(FrameWindow_MenuTabClosed);
            frameWindow.UpdateMenuTabRequested += new EventHandler(FrameWindow_UpdateMenuTabRequested);
            frameWindow.DocumentClosing += new RoutedEventHandler(FrameWindow_DocumentClosing);
            frameWindow.MnemonicEnabledChanged += new BoolEventHandler(FrameWindow_MnemonicEnabledChanged);

            // The launcher can be absent, so its Closed event is hooked only when it exists.
            // UnregisterEvent makes the same check.
            if (frameWindow.Launcher != null)
            {
                frameWindow.Launcher.Closed += new EventHandler(FrameWindow_Launcher_Closed);
            }

            frameWindow.ActiveOleInPlaceChanged += new ActiveOleInPlaceEventHandler(FrameWindow_ActiveOleInPlaceChanged);

            frameManager.UxXmlChanged += new EventHandler(FrameManager_UxXmlChanged);
        }

        /// <summary>
        /// Removing a newly built delegate detaches the earlier one, because delegates with the
        /// same target and method compare equal.
        /// </summary>
        private void UnregisterEvent()
        {
            frameWindow.Loaded -= new FrameEventHandler(frameWindow_Loaded);
            frameWindow.Activated -= new FrameEventHandler(frameWindow_Activated);
            frameWindow.Closing -= new CancelEventHandler(frameWindow_Closing);
            frameWindow.KeyDown -= new KeyEventHandler(frameWindow_KeyDown);
            frameWindow.SearchTextChanged -= new StringEventHandler(frameWindow_SearchTextChanged);
            frameWindow.SizeChanged -= new SizeChangedEventHandler(frameWindow_SizeChanged);
            frameWindow.WindowMessageProc -= new WindowMessageProcHandler(frameWindow_WindowMessageProc);
            frameWindow.MenuTabChanged -= new EventHandler(frameWindow_MenuTabChanged);
            frameWindow.FocusedOnEditingView -= new RoutedEventHandler(FrameWindow_FocusedOnEditingView);
            frameWindow.Drop -= new DragEventHandler(FrameWindow_Drop);
            frameWindow.MenuTabClosed -= new EventHandler<MenuTabClosingEventArgs>(FrameWindow_MenuTabClosed);
            frameWindow.UpdateMenuTabRequested -= new EventHandler(FrameWindow_UpdateMenuTabRequested);
            frameWindow.DocumentClosing -= new RoutedEventHandler(FrameWindow_DocumentClosing);
            frameWindow.MnemonicEnabledChanged -= new BoolEventHandler(FrameWindow_MnemonicEnabledChanged);

            if (frameWindow.Launcher != null)
            {
                frameWindow.Launcher.Closed -= new EventHandler(FrameWindow_Launcher_Closed);
            }

            frameWindow.ActiveOleInPlaceChanged -= new ActiveOleInPlaceEventHandler(FrameWindow_ActiveOleInPlaceChanged);

            frameManager.UxXmlChanged -= new EventHandler(FrameManager_UxXmlChanged);
        }

        /// <summary>
        /// Returns fixed tab ids: ten for NORMAL and one for PREVIEW. Any other layout gets an
        /// empty list.
        /// </summary>
        private List<string> GetLayoutTab(HclDef.FrameLayout layoutType)
        {
            List<string> tabs = new List<string>();
            switch(layoutType)
            {
                case HclDef.FrameLayout.NORMAL:
                    {
                        tabs.Add("IDC_File");
                        tabs.Add("IDC_Edit");
                        tabs.Add("IDC_View");
                        tabs.Add("IDC_Insert");
                        tabs.Add("IDC_Format");
                        tabs.Add("IDC_Equation");
                        tabs.Add("IDC_Data");
                        tabs.Add("IDC_Tool");
                        tabs.Add("IDC_PageLayout");
                        tabs.Add("IDC_Review");
                        break;
                    }
                case HclDef.FrameLayout.PREVIEW:
                    {
                        tabs.Add("IDC_Preview");
                        break;
                    }
            }
            return tabs;
        }

        /// <summary>
        /// The toolbar panel is shown only in NORMAL. Entering PREVIEW saves the selected and last
        /// tab ids, shows only the preview tab and selects the first toolbox tab. Any other layout
        /// with an entry gets its tabs back, and each saved id that is not empty is restored.
        /// </summary>
        private void ChangeFrameLayout(HclDef.FrameLayout layoutType)
        {
            if (layoutType == HclDef.FrameLayout.NORMAL)
            {
                FrameWindow.ShowToolBarPanel(true);
            }
            else
            {
                FrameWindow.ShowToolBarPanel(false);
            }

            List<string> tabs = new List<string>();
            // A layout with no entry in the dictionary skips the tab change entirely, but the bar
            // and workspace changes below still run.
            if (this.m_LayoutTabs.TryGetValue((int)layoutType, out tabs))
            {
                if (layoutType == HclDef.FrameLayout.PREVIEW)
                {
                    OldSelectedMenuTabId = FrameWindow.SelectedMenuTabId;
                    OldLastMenuTabId = FrameWindow.LastMenuTabId;
                    FrameWindow.ShowMenuTabs(tabs.ToArray(), true);
                    FrameWindow.SelectFirstToolBoxTab();
                }
                else
                {
                    FrameWindow.ShowMenuTabs(tabs.ToArray(), true);

                    if(!string.IsNullOrEmpty(OldLastMenuTabId))
                    {
                        FrameWindow.LastMenuTabId = OldLastMenuTabId;
                    }
                    if (!string.IsNullOrEmpty(OldSelectedMenuTabId))
                    {
                        FrameWindow.SelectMenuTab(OldSelectedMenuTabId, true, false);
                    }
                }
            }

            // Preview hides the status bar and three menu-bar controls. If any workspace is open,
            // their ids are saved and all of them are closed. The tool area is forced open.
            if (layoutType == HclDef.FrameLayout.PREVIEW)
            {
                FrameWindow.StatusBarPanel.Visibility = AttrType.Visibility.Invisible;
                FrameWindow.MenuBar.SearchVisibility = false;
                FrameWindow.MenuBar.FoldVisibility = false;
                FrameWindow.MenuBar.CloseDocVisibility = false;

                if (FrameWindow.WorkspaceManager != null && FrameWindow.WorkspaceManager.IsOpenWorkspaceItem())
                {
                    FrameWindow.WorkspaceManager.SaveOpeningWorkspacesId();
                    FrameWindow.WorkspaceManager.CloseAllWorkspaces();
                }

                // For example, if the tool area is collapsed on entry, it is toggled open and
                // OldToolAreaExpanded becomes false, so returning to NORMAL collapses it again.
                if (!FrameWindow.ToolAreaExpanded)
                {
                    FrameWindow.ToggleToolArea();
                    this.OldToolAreaExpanded = false;
                }
                else
                {
                    this.OldToolAreaExpanded = true;
                }
            }
            else
            {
                FrameWindow.StatusBarPanel.Visibility = AttrType.Visibility.Visible;
                FrameWindow.MenuBar.SearchVisibility = true;
                FrameWindow.MenuBar.FoldVisibility = true;
                FrameWindow.MenuBar.CloseDocVisibility = true;

                if (FrameWindow.WorkspaceManager != null)
                {
                    // Reopens the workspaces whose ids were saved on entering preview.
                    FrameWindow.WorkspaceManager.OpenSavedWorkspace();
                }

                if (this.OldToolAreaExpanded == false)
                {
                    FrameWindow.ToggleToolArea();
                }
            }
        }

        /// <summary>
        /// Maps a command id to a workspace item. The command's name creates a workspace-view
        /// actor, and that actor's WorkspaceId is looked up in the window's workspace manager.
        /// Returns null if the command is not an HclCommand, the actor is of another type, or no
        /// item matches.
        /// </summary>
        private WorkspaceItem GetWorkspaceItem(int nID)
        {
            HclCommand cmd = HclApp.CommandManager.GetCommand(nID) as HclCommand;
            if (cmd != null)
            {
                HclActors.HclWorkspaceViewActor actor = HclApp.ActorManager.Create(cmd.Name, FrameProxy.GetMarker()) as HclActors.HclWorkspaceViewActor;
                if (actor != null)
                {
                    return FrameWindow.WorkspaceManager.Find(actor.WorkspaceId, false) as WorkspaceItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Disables the workspace item with the given control id, but only when the framework
        /// reports the TFOffice option. A missing item is ignored.
        /// </summary>
        private void DisableTFOfficeWorkspaceItem(string workSpaceControlId)
        {
            bool bTFOption = frameWindow.Engine.Framework.IsOption("TFOffice");
            if (bTFOption)
            {
                WorkspaceItem item = FrameWindow.WorkspaceManager.Find(workSpaceControlId, true) as WorkspaceItem;
                if (item != null)
                {
                    item.IsEnabled = false;
                }
            }
        }
        
        #region IHclFrameSiteCli Members

        public IntPtr GetWindowHandle()
        {
            return FrameWindow.GetWindowHandle();
        }

        public void Activate()
        {
            FrameWindow.Activate();
        }

        /// <summary>
        /// Returns FrameClosed as read after Close returns, so the result is true only if the
        /// Closed handler had already run by then. A cancelled close returns false.
        /// </summary>
        public bool CloseFrame(int option)
        {
            CloseFrame((HclDef.FrameSaveOption)option);
            return FrameClosed;
        }

        /// <summary>
        /// Returns the visibility from before the change. For example, showing a hidden frame
        /// returns false.
        /// </summary>
        public bool ShowWindow(bool bShow)
        {
            bool isVisible = IsWindowVisible();
            ShowFrame(bShow);
            return isVisible;
        }

        public bool IsWindowVisible()
        {
            return FrameWindow.IsVisible();
        }

        /// <summary>
        /// The int is cast straight to WPF WindowState: 0 is Normal, 1 is Minimized and 2 is
        /// Maximized.
        /// </summary>
        public void SetWindowState(int state)
        {
            FrameWindow.WindowState = (WindowState)state;
        }

        public int GetWindowState()
        {
            return (int)FrameWindow.WindowState;
        }

        public System.Windows.Size GetViewAreaSize()
        {
            return layoutManager.GetViewAreaSize();
        }

        /// <summary>
        /// Four type ids map to cascade, tile with argument 1, tile with argument 0, and minimize
        /// all. Any other value, or a missing engine, does nothing.
        /// </summary>
        public void ArrangeWindow(int type)
        {
            Engine engine = HclApp.ControlEngine;
            if (engine != null)
            {
                switch (type)
                {
                    case 23348:
                        engine.FrameSite.WindowAlignCascade();
                        break;
                    case 23346:
                        engine.FrameSite.WindowAlignTile(1);
                        break;
                    case 23347:
                        engine.FrameSite.WindowAlignTile(0);
                        break;
                    case 23349:
                        engine.FrameSite.WindowMinimizeAll();
                        break;
                }
            }
        }

        public bool OpenDocument(uint openattr = 0)
        {
            return HclFileManager.Instance.OpenDocument(this, openattr);
        }

        public bool OpenDocument(string path, uint opentype, uint openattr, string arg = null)
        {
            return HclFileManager.Instance.OpenDocument(this, path, opentype, openattr, arg);
        }

        public bool GetOpenFilename(ref List<string> pathList, ref uint openAttr,
                                    string fileFilter, int filterIndex, string dialogTitle, bool allowMultiSelect)
        {
            // The owner window handle and this frame's marker are passed along, and the chosen
            // paths and attributes come back through the ref arguments.
            return HclFileDialogManager.GetOpenFilename(ref pathList, ref openAttr, FrameProxy.GetMarker(),
                                                        FrameWindow.GetWindowHandle(), fileFilter, filterIndex, dialogTitle, allowMultiSelect);
        }

        public bool GetSaveAsFilename(ref string path, ref uint saveAttr, ref int filterIndex, string initialFileName,
                                      string fileFilter, string dialogTitle)
        {
            return HclFileDialogManager.GetSaveAsFilename(ref path, ref saveAttr, ref filterIndex, FrameProxy.GetMarker(),
                                                          FrameWindow.GetWindowHandle(), initialFileName, fileFilter, dialogTitle);
        }
        
        /// <summary>
        /// Always returns true. The property is written only when it differs from the requested
        /// state.
        /// </summary>
        public bool StartFullScreen()
        {
            if (!frameWindow.IsFullScreen)
            {
                frameWindow.IsFullScreen = true;
            }
            return true;
        }


        public bool EndFullScreen()
        {
            if (frameWindow.IsFullScreen)
            {
                frameWindow.IsFullScreen = false;
            }
            return true;
        }

        public bool IsFullScreen()
        {
            return frameWindow.IsFullScreen;
        }

        /// <summary>
        /// Applies only while NORMAL is active, and goes to the normal layout's sheet tab view.
        /// </summary>
        public void SetSplitPos(int x, int y)
        {
            if (this.LayoutManager != null && this.LayoutManager.GetActiveLayoutType() == HclDef.FrameLayout.NORMAL)
            {
                this.LayoutManager.HclNormalLayout.SheetTabView.SetSplitPos(x, y);
            }
        }

        /// <summary>
        /// Returns a height of 0 when there is no normal layout.
        /// </summary>
        public int GetEqBarHeight()
        {
            if (LayoutManager != null && LayoutManager.HclNormalLayout != null)
            {
                return LayoutManager.HclNormalLayout.EqBarHeight;
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 visible line when there is no normal layout.
        /// </summary>
        public int GetEqBarVisibleLines()
        {
            if (LayoutManager != null && LayoutManager.HclNormalLayout != null)
            {
                return LayoutManager.HclNormalLayout.EqBarVisibleLines;
            }
            return 1;
        }

        public void SetEqBarVisibleLines(int nLines)
        {
            if (LayoutManager != null && LayoutManager.HclNormalLayout != null)
            {
                LayoutManager.HclNormalLayout.EqBarVisibleLines = nLines;
            }
        }

        /// <summary>
        /// Every link in the chain is checked for null, so the text is dropped silently when the
        /// name combo is not built.
        /// </summary>
        public void SetNameDefineText(string lpszText)
        {
            if(LayoutManager != null &&
               LayoutManager.HclNormalLayout != null &&
               LayoutManager.HclNormalLayout.EqView != null &&
               LayoutManager.HclNormalLayout.EqView.DefinedNameCombo != null)
            {
                LayoutManager.HclNormalLayout.EqView.DefinedNameCombo.Text = lpszText;
            }
        }

        /// <summary>
        /// In NORMAL, the text goes to the description view, which is collapsed for null or empty
        /// text and shown otherwise. In PREVIEW, it goes to the preview info view without changing
        /// its visibility. Other layouts ignore the text. For example, "" in NORMAL collapses the
        /// description and sets its text to "".
        /// </summary>
        public void SetStatusBarText(string text)
        {
            Hnc.Controls.Views.View view = null;

            if(layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.NORMAL)
            {
                view = FrameWindow.StatusBarPanel.Find("StatusBarDescription", true);
                if(view != null)
                {
                    view.Visibility = string.IsNullOrEmpty(text) ? AttrType.Visibility.Collapsed : AttrType.Visibility.Visible;
                }
            }
            else if(layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.PREVIEW)
            {
                view = FrameWindow.StatusBarPanel.Find("StatusBarPreviewInfo", true);
            }

            if (view != null)
            {
                ITextable textView = view as ITextable;
                if(textView != null)
                {
                    textView.Text = text;
                }
            }
        }

        /// <summary>
        /// Uses the same view lookup as SetStatusBarText. Returns "" when there is no view or the
        /// view is not ITextable.
        /// </summary>
        public string GetStatusBarText()
        {
            Hnc.Controls.Views.View view = null;

            if (layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.NORMAL)
            {
                view = FrameWindow.StatusBarPanel.Find("StatusBarDescription", true);
            }
            else if (layoutManager.GetActiveLayoutType() == HclDef.FrameLayout.PREVIEW)
            {
                view = FrameWindow.StatusBarPanel.Find("StatusBarPreviewInfo", true);
            }

            if (view != null)
            {
                ITextable textView = view as ITextable;
                if (textView != null)
                {
                    return textView.Text;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns an empty string once the window reference is gone.
        /// </summary>
        public string GetFrameId()
        {
            if (FrameWindow == null)
            {
                return string.Empty;
            }
            return FrameWindow.Id;
        }

        public void ProgressStatus(int value, string text)
        {
            // Value and text go to the status progress bar that the Loaded handler created.
            ProgressBarHwndHostWidget.ProgressStatus(FrameWindow, value, text);
        }
        /// <summary>
        /// Does nothing without a document. While the launcher is showing, the frame uses the
        /// application caption and task title. Otherwise the file manager builds the caption from
        /// the title, the path, the read-only flag and whether more than one sheet is selected. For
        /// example, two selected sheets pass true.
        /// </summary>
        public void UpdateCaption()
        {
            if (DocProxy == null)
            {
                return;
            }
            if (FrameWindow.Launcher.IsShow())
            {
                FrameWindow.Title = HclApp.Instance.Caption;
                FrameWindow.AppTitle = HclApp.StringManager.GetString("IDS_TaskTitle", false);
            }
            else
            {
                string title = DocProxy.GetDocumentTitle();
                string path = DocProxy.GetDocumentPath();
                HclFileManager.Instance.SetFrameCaption(this, title, path, DocProxy.IsReadOnlyFile(), DocProxy.GetSelectedSheets() > 1);
            }
        }

        /// <summary>
        /// The layout type goes to the layout manager unchanged; then the proxy is told the layout
        /// changed. Either step is skipped when its object is null.
        /// </summary>
        public void UpdateLayout(int layoutType)
        {
            if (layoutManager != null)
            {
                layoutManager.UpdateLayout(layoutType);
            }

            if (FrameProxy != null)
            {
                FrameProxy.LayoutUpdated();
            }
        }

        /// <summary>
        /// For id 45777, the command with that id is run instead of toggling an item, if it exists;
        /// otherwise the id falls through to the item lookup. The item is made Visible to show it
        /// and Collapsed to hide it, and an unknown id does nothing.
        /// </summary>
        public void ShowWorkSpace(int nID, bool show)
        {
            if (nID == 45777)
            {
                HclCommand cmd = HclApp.CommandManager.GetCommand(nID) as HclCommand;
                if (cmd != null)
                {
                    HclApp.ActorManager.Run(cmd, FrameProxy.GetMarker());
                    return;
                }
            }
            WorkspaceItem item = GetWorkspaceItem(nID);
            if (item != null)
            {
                if (show)
                {
                    item.VisibilityStatus = AttrType.Visibility.Visible;
                }
                else
                {
                    item.VisibilityStatus = AttrType.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// True only when the item exists and is Visible. Collapsed, other states and a missing
        /// item all give false.
        /// </summary>
        public bool IsWorkSpaceVisible(int nID)
        {
            WorkspaceItem item = GetWorkspaceItem(nID);
            return (item != null && item.VisibilityStatus == AttrType.Visibility.Visible);
        }

        #endregion

        /// <summary>
        /// Works through the application's current frame rather than this instance. It then runs
        /// the Close actor with no marker.
        /// </summary>
        private void FrameWindow_MenuTabClosed(object sender, MenuTabClosingEventArgs e)
        {
            //미리보기 도구 탭만 닫을 경우 일반 모드로 전환
            if (e.ClosingMenuTabIds.Length == 1 && e.ClosingMenuTabIds[0] == "IDC_Preview")
            {
                HclApp.Instance.Current.SetActiveLayout((int)HclDef.FrameLayout.NORMAL);

                HclApp.ControlEngine.ActorManager.Run("Close", null);
            }
        }

        private void FrameWindow_DocumentClosing(object sender, RoutedEventArgs e)
        {
            // The window asks for its document to be closed: the frame proxy closes it, if the frame still has one.
            if(FrameProxy != null)
            {
                FrameProxy.CloseDocument();
            }
        }

        /// <summary>
        /// Object menu items are hidden first, then the tabs for the selected objects are shown,
        /// and then one tab is selected. A type of -1 reads the selection list from the document
        /// and takes its first entry as the type. Any other value is used as the single type. -2,
        /// from UpdateRangeToolBox, matches no case and ends on LastMenuTabId.
        /// </summary>
        private void UpdateObjectToolBox(int selectedObj, bool isSelect)
        {
            FrameWindow.MenuBar.HideObjectMenuItems();

            List<int> selectedObjs = new List<int>();
            if (selectedObj == -1)
            {
                // Reached only from UpdateToolBox and UpdateRangeToolBox, after UpdateToolBox has
                // checked DocProxy. With an empty selection, selectedObj stays -1.
                DocProxy.GetSelectedObjectList(selectedObjs);
                if (selectedObjs.Count > 0)
                {
                    selectedObj = selectedObjs[0];
                }
            }
            else
            {
                selectedObjs.Add(selectedObj);
            }

            List<string> toolTabs = CollectShowObjectTabs(selectedObjs);
            // CollectShowObjectTabs never returns null, so this block always runs, even for an
            // empty list.
            if(toolTabs != null)
            {
                MainMenuItem shapeMenuItem = FrameWindow.FindMenuItem("IDC_Shape");
                if (shapeMenuItem != null )
                {
                    // When the window has none of the collected tabs as object main menu items,
                    // IDC_Shape is added to the list and its item is disabled. Otherwise the shape
                    // item is enabled.
                    if (!FrameWindow.ContainsObjectMainMenuItem(toolTabs))
                    {
                        toolTabs.Add("IDC_Shape");
                        shapeMenuItem.IsEnabled = false;
                    }
                    else
                    {
                        shapeMenuItem.IsEnabled = true;
                    }
                }
                FrameWindow.ShowMenuTabs(toolTabs.ToArray(), false);
            }

            string selectMenuTabId = "";
            switch (selectedObj)
            {
                case 0:
                    selectMenuTabId = "IDC_Shape";
                    break;
                case 2:
                    selectMenuTabId = "IDC_Picture";
                    break;
                // Type 3 selects the chart design tab unless IDC_ChartFormat is already selected
                // or no tab is selected, and in those cases the id stays empty. Type 9 always
                // selects chart design. The chart design toolbox item then gets CHART_EX style for
                // 9 and OBJECT_TOOL for 3, and the loop stops at the first match.
                case 3:
                case 9:
                    if (selectedObj == 3)
                    {
                        if (FrameWindow.SelectedMenuTabId != null && !FrameWindow.SelectedMenuTabId.Equals("IDC_ChartFormat"))
                        {
                            selectMenuTabId = "IDC_ChartDesign";
                        }
                    }
                    else
                    {
                        selectMenuTabId = "IDC_ChartDesign";
                    }

                    foreach (MenuItemBase menuItem in FrameWindow.MenuBar.Children)
                    {
                        if(menuItem is MainMenuItem)
                        {
                            MainMenuItem mainMenuItem = menuItem as MainMenuItem;
                            if(mainMenuItem.ToolBoxId == "IDC_ChartDesignToolBox")
                            {
                                if(selectedObj == 9)
                                {
                                    mainMenuItem.ItemStyle = MainMenuItemStyle.CHART_EX;
                                }
                                else
                                {
                                    mainMenuItem.ItemStyle = MainMenuItemStyle.OBJECT_TOOL;
                                }
                                break;
                            }
                        }
                    }

                    break;
                case 6:
                    selectMenuTabId = "IDC_Wordshop";
                    break;
                case 5:
                case 7:
                case 10:
                    selectMenuTabId = "IDC_Shape";
                    break;
            }
            // With a tab id and isSelect set, that tab is selected directly. Otherwise, a selected
            // tab with an object style leads to the tab for that style, and any other case returns
            // to LastMenuTabId. Type 8 gets a picture tab in CollectShowObjectTabs but no case
            // here, so it ends on LastMenuTabId.
            if (!string.IsNullOrEmpty(selectMenuTabId))
            {
                if (isSelect)
                {
                    FrameWindow.SelectMenuTab(selectMenuTabId, true, false);
                }
                else
                {
                    MainMenuItem menu = FrameWindow.FindMenuItem(FrameWindow.SelectedMenuTabId);
                    if (menu != null)
                    {
                        if (menu.ItemStyle == MainMenuItemStyle.OBJECT_TOOL || menu.ItemStyle == MainMenuItemStyle.CHART_EX
                            || menu.ItemStyle == MainMenuItemStyle.VIEW_OBJECT)
                        {
                            FrameWindow.SelectMenuTab(menu.ItemStyle, true);
                        }
                        else
                        {
                            FrameWindow.SelectMenuTab(FrameWindow.LastMenuTabId, true, false);
                        }
                    }
                    else
                    {
                        FrameWindow.SelectMenuTab(FrameWindow.LastMenuTabId, true, false);
                    }
                }
            }
            else
            {
                FrameWindow.SelectMenuTab(FrameWindow.LastMenuTabId, true, false);
            }
        }

        /// <summary>
        /// Maps each object type to tab ids. Type 3 adds two tabs and unknown types add none. Types
        /// that share a tab add it once per object, so [0, 5] yields IDC_Shape twice.
        /// </summary>
        private List<string> CollectShowObjectTabs(List<int> selectedObjs)
        {
            List<string> tabNames = new List<string>();
            foreach (int id in selectedObjs)
            {
                switch (id)
                {
                    case 0:
                        tabNames.Add("IDC_Shape");
                        break;
                    case 2:
                    case 8:
                        tabNames.Add("IDC_Picture");
                        break;
                    case 3:
                        tabNames.Add("IDC_ChartDesign");
                        tabNames.Add("IDC_ChartFormat");
                        break;
                    case 9:
                        tabNames.Add("IDC_ChartDesign");
                        break;
                    case 6:
                        tabNames.Add("IDC_Wordshop");
                        break;
                    case 5:
                    case 7:
                    case 10:
                        tabNames.Add("IDC_Shape");
                        break;
                }
            }
            return tabNames;
        }

        /// <summary>
        /// A non-empty list hides the object items, then shows and selects the first range tab. An
        /// empty list passes -2 to UpdateObjectToolBox, which matches no type and returns to the
        /// last menu tab.
        /// </summary>
        private void UpdateRangeToolBox(List<string> rangeTabs)
        {            
            if (rangeTabs.Count > 0)
            {
                FrameWindow.MenuBar.HideObjectMenuItems();
                FrameWindow.ShowMenuTabs(rangeTabs.ToArray(), false);
                FrameWindow.SelectMenuTab(rangeTabs[0], true, false);
            }
            else
            {
                UpdateObjectToolBox(-2, false);
            }
        }

        /// <summary>
        /// A range selection takes priority over an object selection, and a pivot table over a
        /// smart table; a range with neither gives an empty list. When nothing is selected, the
        /// tabs are left as they are. The object path passes the insert-shape mode flag as
        /// isSelect.
        /// </summary>
        public void UpdateToolBox()
        {
            if (DocProxy == null)
            {
                return;
            }
            if (DocProxy.IsRangeSelected())
            {
                List<string> rangeTabs = new List<string>();
                //피벗테이블
                if (DocProxy.IsPivotTableSelected())
                {
                    rangeTabs.Add("IDC_PivotTable");
                }
                else if (DocProxy.IsSmartTableSelected())
                {
                    rangeTabs.Add("IDC_TableDesign");
                }
                UpdateRangeToolBox(rangeTabs);
            }
            else if (DocProxy.IsObjectSelected(-1, true))
            {
                UpdateObjectToolBox(DocProxy.GetSelectedObjectType(), DocProxy.IsInsertShapeMode());
            }
        }

        /// <summary>
        /// The pivot workspace is enabled only if the pivot layout manager allows it (a missing
        /// manager counts as allowing), the protection check for 8192 is off, and a pivot table is
        /// selected. When enabled, an initialized item is refreshed and an uninitialized one is
        /// made visible; when disabled, the item is collapsed.
        /// </summary>
        public void UpdateWorkspace()
        {
            WorkspaceItem pivotItem = FrameWindow.WorkspaceManager.Find("IDC_PivotWorkspace", true) as WorkspaceItem;
            if (pivotItem != null)
            {
                CHclPivotLayoutMgrProxy pivotLayoutMgr = DocProxy.GetPivotLayoutManager();

                bool enableWorkspace = true;
                if (pivotLayoutMgr != null)
                {
                    enableWorkspace &= pivotLayoutMgr.IsEnableWorkSpace();
                }
                enableWorkspace &= !DocProxy.GetEnableSheetProtection(8192);
                enableWorkspace &= DocProxy.IsPivotTableSelected();

                pivotItem.IsEnabled = enableWorkspace;
                if (enableWorkspace)
                {
                    if ((pivotItem as PivotTableWS).IsInited)
                    {
                        pivotItem.Update(-1);
                    }
                    else
                    {
                        pivotItem.VisibilityStatus = AttrType.Visibility.Visible;
                    }
                }
                else
                {
                    pivotItem.VisibilityStatus = AttrType.Visibility.Collapsed;
                }
            }
        }
        
        /// <summary>
        /// Each floating workspace that overlaps the active cell is moved clear of it. Only the
        /// first matching case applies, checked in this order: the cell spans the workspace's left
        /// edge, its right edge, its top, then its bottom. A workspace that fully contains the cell
        /// matches none of these and stays put.
        /// </summary>
        public void UpdateFloatingWorkspacePos()
        {
            List<FrameworkElement> floatingWorkspaces = FrameWindow.WorkspaceManager.GetFloatingWorkspaces();
            if (floatingWorkspaces != null)
            {
                foreach (FrameworkElement element in floatingWorkspaces)
                {
                    FloatingWorkspaceImpl floatingWorkspaceImpl = (FloatingWorkspaceImpl)element;
                    if (floatingWorkspaceImpl != null)
                    {
                        int nLeft = 0, nTop = 0, nRight = 0, nBottom = 0;
                        // The active cell rectangle is fetched inside the loop, once for each
                        // floating workspace, in native pixels.
                        DocProxy.GetActiveCellScreenRect(ref nLeft, ref nTop, ref nRight, ref nBottom);

                        // Edges become a Rect sized right minus left by bottom minus top before
                        // conversion to device-independent units. For example, (100, 50, 180, 70)
                        // gives an 80 by 20 pixel rect.
                        Rect cellScreenRect = CoordinateUtil.PixelRectToDipRect(new Rect(nLeft, nTop, nRight - nLeft, nBottom - nTop));
                        Rect workspaceRect = floatingWorkspaceImpl.GetRect();

                        if (workspaceRect.IntersectsWith(cellScreenRect))
                        {
                            if (cellScreenRect.Left < workspaceRect.Left && cellScreenRect.Right > workspaceRect.Left)
                            {
                                // The workspace moves right to start at the cell's right edge. For
                                // example, a cell spanning 100 to 180 over a workspace whose left
                                // edge is 150 moves that left edge to 180.
                                floatingWorkspaceImpl.Move(cellScreenRect.Right, workspaceRect.Top);
                            }
                            else if (cellScreenRect.Left < workspaceRect.Right && cellScreenRect.Right > workspaceRect.Right)
                            {
                                // The workspace shifts left by the overlap so its right edge lands
                                // on the cell's left. For example, a workspace spanning 50 to 150
                                // and a cell from 120 get a new left edge of 50 minus 30, which is
                                // 20.
                                floatingWorkspaceImpl.Move(workspaceRect.Left - (workspaceRect.Right - cellScreenRect.Left), workspaceRect.Top);
                            }
                            else if (cellScreenRect.Top < workspaceRect.Top && cellScreenRect.Bottom > workspaceRect.Top)
                            {
                                // The workspace moves down so its top sits on the cell's bottom
                                // edge.
                                floatingWorkspaceImpl.Move(workspaceRect.Left, cellScreenRect.Bottom);
                            }
                            else if (cellScreenRect.Top < workspaceRect.Bottom && cellScreenRect.Bottom > workspaceRect.Bottom)
                            {
                                // The workspace shifts up by the overlap so its bottom lands on
                                // the cell's top. For example, a bottom at 300 and a cell top at
                                // 280 raise the workspace by 20.
                                floatingWorkspaceImpl.Move(workspaceRect.Left, workspaceRect.Top - (workspaceRect.Bottom - cellScreenRect.Top));
                            }
                        }
                    }
                }
            }
        }
    }
}
