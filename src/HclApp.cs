/*
 * Connects the managed application to a native application module reached through AppProxy and
 * keeps the list of open HclFrame objects. Startup runs in order: CreateAppEngine builds the
 * resource sites and the native instance, InitAppEngine initialises it, and PostInitAppEngine
 * hooks the thread message filter. Shutdown runs through ExitAppEngine. The message filter drives
 * idle processing through OnIdle, which also forwards idle to every frame. Shell commands, the
 * creation of new frames and the voice-control status handler all work on the shared frame list,
 * while most managers are read from HclDlgApp.Instance.
 */
using System;
using System.Text;
using System.Windows;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Threading;


using Hncd = Hnc.Controls.Data;
using Hncn = Hnc.Controls.Native;
using Hncat = Hnc.Controls.AttrType;
using Hncv = Hnc.Controls.Views;
using Hncw = Hnc.Controls.Widgets;
using Hncm = Hnc.Controls.Manager;
using Hnc.Frame;

using Hnc.Office.Util;
namespace Hcl
{
	/// <summary>
	/// HclApp
	/// </summary>
	internal sealed class HclApp : HclAppModule.IHclAppSiteCli
	{
		#region ì ì ë³ì
		// App
		private static HclApp s_Instance;
		// Frame
		private List<HclFrame> hclFrames;
		// OnIdle
		private static int MAX_IDLE_COUNT = 2;
		// Pivot layout changes wait for the update button
		public const int DELAYED_OPERATION = 1;
		/// <summary>
		/// True while idle passes should keep running; set by an idle-triggering message and
		/// cleared when OnIdle returns false.
		/// </summary>
		private bool isIdle;
		/// <summary>
		/// Pass counter passed to OnIdle; reset to 0 by each idle-triggering message.
		/// </summary>
		private int idleCount;
		/// <summary>
		/// Reused buffer for PeekMessage, which only checks whether a message is waiting and does
		/// not consume it.
		/// </summary>
		private MSG tempMsg = new MSG();
		// FirstIdle
		private bool firstIdle = true;
		// DRM
		private bool clearMemory;
		#endregion

		#region ì¸ì¤í´ì¤
		/// <summary>
		/// Created on first access. The private constructor also stores the frame engine, the
		/// current-maker getter and the documents manager into HclDlgApp.Instance.
		/// </summary>
		public static HclApp Instance
		{
			get
			{
				if (s_Instance == null)
				{
					// Static Instance
					s_Instance = new HclApp();
				}
				return s_Instance;
			}
		}
		public HclAppProperty AppProperty
		{
			get { return HclDlgApp.Instance.AppProperty; }
		}
		// FrameEngine
		public Hnc.Frame.FrameEngine FrameEngine
		{
			// Stored on HclDlgApp.Instance, so this value and HclDlgApp's FrameEngine are the same
			// object.
			get { return HclDlgApp.Instance.FrameEngine; }
			private set { HclDlgApp.Instance.FrameEngine = value; }
		}
		// HclAppModule
		public HclAppModule.HclAppProxy AppProxy { get; private set; }

		public string Caption
		{
			// Falls back to the IDS_AppTitle resource string until the native proxy exists;
			// setting the caption before then is ignored.
			get { return (AppProxy != null) ? AppProxy.GetCaption() : StringManager.GetString("IDS_AppTitle"); }
			set { if (AppProxy != null)	AppProxy.SetCaption(value); }
		}

		public HclFrame Current
		{
			// Maps the frame manager's current FrameWindow to its HclFrame. Gives null when there
			// is no current window or when no HclFrame in the list owns it.
			get { return Get(FrameManager.CurrentFrame); }
		}

		// Framework
		public static Hnc.Frame.CommandManager CommandManager { get { return HclDlgApp.CommandManager; } }
		public static Hnc.Frame.Loader.UxXmlLoader UxXmlLoader { get { return HclDlgApp.UxXmlLoader; } }
		public static FrameManager FrameManager { get { return HclDlgApp.FrameManager; } }
		public static DataSourceManager DataSourceManager { get { return HclDlgApp.DataSourceManager; } }
		public static Hnc.Controls.Engine ControlEngine { get { return HclDlgApp.ControlEngine; } }
		public static Hnc.Office.Dlg.OfficeFramework Framework { get { return HclDlgApp.Framework; } }
		// PIAF
		public static Hncm.ContextMenuManager ContextMenuManager { get { return HclDlgApp.ContextMenuManager; } }
		public static Hncm.ActorManager ActorManager { get { return HclDlgApp.ActorManager; } }
		public static Hncm.UpdaterManager UpdaterManager { get { return HclDlgApp.ControlEngine.UpdaterManager; } }
		public static Hncm.StringManager StringManager { get { return HclDlgApp.StringManager; } }
		public static Hncm.PathManager PathManager { get { return HclDlgApp.PathManager; } }
		public static Hncm.ImageManager ImageManager { get { return HclDlgApp.ImageManager; } }
		public static Hncm.SkinManager SkinManager { get { return HclDlgApp.SkinManager; } }
		public static HclRecentManager RecentManager { get { return HclDlgApp.RecentManager as HclRecentManager; } }
		// Resource Site
		public Hnc.Office.Util.ShapeEngineResSite ShapeEngineResSite { get; set; }
		public Hnc.Office.Util.UIEngineResSite UIEngineResSite { get; set; }
		public Hnc.Office.Util.EditorResSite EditorResSite { get; set; }
		public Hnc.Office.Util.TableResSite TableResSite { get; set; }
		public Hnc.Office.Util.ChartResSite ChartResSite { get; set; }
		public Hnc.Office.Util.DiagramEngineResSite DiagramEngineResSite { get; set; }

		#endregion

		#region ìì±ì
		/// <summary>
		/// Runs once through Instance, so these assignments into HclDlgApp happen the first time
		/// anything touches HclApp.
		/// </summary>
		private HclApp()
		{
			hclFrames = new List<HclFrame>();

			FrameEngine = new HclFrameEngine();

			HclDlgApp.Instance.CurrentMakerGetter = new HclCurrentMakerGetter();
			HclDlgApp.Instance.DocumentsManager = new HclDocumentsManager();

			clearMemory = false;
		}
        #endregion

        #region ë©ìë
        // HCell8 Purpose
        public void OnThreadFilterMessage(ref MSG msg, ref bool handled)
        {
            // Skips idle work while a modal loop runs or while no frame exists.
            if (ComponentDispatcher.IsThreadModal || hclFrames.Count == 0)
                return;

        	// Runs idle passes until a message is waiting. With an empty queue, OnIdle is called
        	// with 0, 1, 2 and 3; the call with 3 returns false, which ends the burst.
        	while (isIdle && !Hncn.NativeMethods.PeekMessage(ref tempMsg, IntPtr.Zero, 0, 0, 0))
        	{
        		isIdle = OnIdle(idleCount++);
        	}

        	// The incoming message is checked after the idle loop, so it can only re-arm idle work
        	// for the next filtered message.
        	if (IsIdleMessage(msg))
        	{
        		isIdle = true;
        		idleCount = 0;
        	}
		}

		/// <summary>
		/// Returns false for frequent background messages so they do not restart idle processing. A
		/// timer message counts as idle-triggering only while the left button is held.
		/// </summary>
		private bool IsIdleMessage(MSG msg)
		{
			// timer (WM_TIMER: 0x113) while the left mouse button is up
			if (msg.message == 0x113 && (Hncn.NativeMethods.GetKeyState(1) & 0xFF00) == 0)
				return false;
			// mouse (WM_MOUSEMOVE: 0x200, WM_NCMOUSEMOVE: 0xa0), paint (WM_PAINT: 0x0F), caret blink (0x118)
			if (msg.message == 0x200 || msg.message == 0xa0 || msg.message == 0x0F || msg.message == 0x118)
				return false;
			// etc
			return true;
		}

		// App Engine Group
		public bool CreateAppEngine()
		{
            // Each site wraps the shared ControlEngine and is handed to the native instance below,
            // so all of them must exist before CreateInstance.
            ShapeEngineResSite = new Hnc.Office.Util.ShapeEngineResSite(ControlEngine);
            UIEngineResSite = new Hnc.Office.Util.UIEngineResSite(ControlEngine);
            EditorResSite = new Hnc.Office.Util.EditorResSite(ControlEngine);
            TableResSite = new Hnc.Office.Util.TableResSite(ControlEngine);
            ChartResSite = new Hnc.Office.Util.ChartResSite(ControlEngine);
            DiagramEngineResSite = new Hnc.Office.Util.DiagramEngineResSite(ControlEngine);

			// `People Use Native APP
			if (AppProxy == null)
				AppProxy = new HclAppModule.HclAppProxy();

			AppProxy.CreateInstance(FrameEngine.ControlEngine.Framework as HncOfficeModule.IOfficeFrameworkSiteCli,
			    (HncOfficeModule.IShapeEngineResSiteCli)ShapeEngineResSite,
			    (HncOfficeModule.IUIEngineResSiteCli)UIEngineResSite,
			    (HncOfficeModule.IEditorResSiteCli)EditorResSite,
			    (HncOfficeModule.ITableResSiteCli)TableResSite,
			    (HncOfficeModule.IChartResSiteCli)ChartResSite,
				(HncOfficeModule.IDiagramEngineResSiteCli)DiagramEngineResSite);
			// On failure SetSite is not called and the caller receives false.
			if (!AppProxy.IsValidNativeInstance())
				return false;
			// SetSite.(`People Use Managed APP)
			AppProxy.SetSite(this as HclAppModule.IHclAppSiteCli);

            return true;
		}


		/// <summary>
		/// Expects AppProxy to exist already, so CreateAppEngine must run first.
		/// </summary>
		public void InitAppEngine(bool embedded, int automationMode) {
			AppProxy.InitInstance(embedded, automationMode);
		}

		public bool PostInitAppEngine() {
			if (AppProxy == null)
				return false;
            
            // From here on, every message the thread dispatcher filters can run OnIdle, which
            // calls AppProxy.
            ComponentDispatcher.ThreadFilterMessage += new ThreadMessageEventHandler(OnThreadFilterMessage);

			// PreProc onIdle
			return AppProxy.PostInitInstance();
		}
		
		public void ExitAppEngine() 
		{
			// Native Subject Destroy
			ComponentDispatcher.ThreadFilterMessage -= new ThreadMessageEventHandler(OnThreadFilterMessage);
			
			if (AppProxy != null)
				AppProxy.Dispose();

            HncOfficeModule.WebBrowserUtil.Shutdown();
		}
		// Shell Command Process
		public bool ProcessShellCommand(CommandParser commandParser)
		{
			bool ret = false;
			// Open leaves frame creation to the file manager. The other cases create a frame first
			// and differ in the FrameMode and in the COM registration done before NewDocument. Any
			// command not listed returns false.
			switch (commandParser.ShellCommand)
			{
				case CommandParser.ShellCommandType.Open:
					ret = HclFileManager.Instance.OpenDocumentByShell(commandParser.SourcePath);
					break;
				case CommandParser.ShellCommandType.New:
					Instance.CreateFrame();
					ret = HclFileManager.Instance.NewDocument(Hcl.Define.HclDef.FrameMode.StartUp);
					break;
				case CommandParser.ShellCommandType.Automation:
					Instance.CreateFrame();
					RegisterClassObjects();
					ret = HclFileManager.Instance.NewDocument(Hcl.Define.HclDef.FrameMode.Embedded);
					break;
				case CommandParser.ShellCommandType.Embedding:
					Instance.CreateFrame();
					RegisterDocObject();
					ret = HclFileManager.Instance.NewDocument(Hcl.Define.HclDef.FrameMode.DocObject);
					break;
				case CommandParser.ShellCommandType.RegServerV1:
				case CommandParser.ShellCommandType.RegServerV2:
					Instance.CreateFrame();
					ret = HclFileManager.Instance.NewDocument(Hcl.Define.HclDef.FrameMode.DocObject);
					break;
			}
			return ret;
		}
		// Before Shell Command Process
		public void PreProcessShellCommand(CommandParser commandParser)
		{
			switch (commandParser.ShellCommand)
			{
				// V1 passes true to RegisterServer and V2 passes false. ProcessShellCommand later
				// handles both the same way.
				case CommandParser.ShellCommandType.RegServerV1:
					if (AppProxy == null)
						AppProxy = new HclAppModule.HclAppProxy();
					AppProxy.RegisterServer(true);
					break;
				case CommandParser.ShellCommandType.RegServerV2:
					if (AppProxy == null)
						AppProxy = new HclAppModule.HclAppProxy();
					AppProxy.RegisterServer(false);
					break;
			}
			return;
		}

		#region OnIdle & FirstIdle
		public bool OnIdle(int idleCount)
		{
			// The native side gets every pass, including the last one whose result stops the loop.
			AppProxy.OnIdle(idleCount);

			// The first idle pass clears native memory unless an earlier ClearNativeMemory call
			// already set clearMemory.
			if (firstIdle)
			{
				ClearNativeMemory(true);
				firstIdle = false;
			}

			// Frames are refreshed only on the first pass of each idle burst.
			if (idleCount == 0)
			{
				foreach (HclFrame hclFrame in hclFrames)
				{
					hclFrame.OnIdle();
				}
			}
			// With MAX_IDLE_COUNT 2, counts 0 to 2 return true and 3 returns false.
			return idleCount <= MAX_IDLE_COUNT;
		}
		#endregion

		#region Frame
		public bool CloseAllFrames()
		{
			return (AppProxy != null && AppProxy.CloseAllFrames());
		}

		public HclFrame CreateFrame()
		{
			// The native side can refuse a new frame; callers must handle null.
			if (AppProxy == null || !AppProxy.CanCreateNewFrame())
				return null;

			HclFrame frame = new HclFrame();
			if (frame != null)
				hclFrames.Add(frame);

			return frame;
		}

		public void RemoveFrame(HclFrame frame)
		{
			hclFrames.Remove(frame);
		}

		/// <summary>
		/// Returns the first frame whose proxy compares equal with ==, or null.
		/// </summary>
		public HclFrame GetFrame(HclAppModule.HclFrameProxy frameProxy)
		{
			foreach (HclFrame hclFrame in hclFrames)
			{
				if (hclFrame.FrameProxy == frameProxy)
					return hclFrame;
			}
			return null;
		}

		/// <summary>
		/// Uses an ordinal, case-sensitive comparison, so paths that differ only in letter case or
		/// separators do not match.
		/// </summary>
		public HclFrame GetFrame(string filePath)
		{
			if (string.IsNullOrEmpty(filePath))
				return null;

			foreach (HclFrame frame in hclFrames)
			{
				string documentPath = frame.GetDocumentPath();
				if (filePath.Equals(documentPath))
					return frame;
			}
			return null;
		}

		public HclFrame GetAt(int index)
		{
			// A bad index throws ArgumentOutOfRangeException from the list.
			return hclFrames[index];
		}

		public int GetFrameCount()
		{
			return hclFrames.Count;
		}
		#endregion

		// Register DRM Moudle
		public void RegisterDRMModule()
		{
			AppProxy.RegisterDRMModule();
		}

		// Clear DRM Object Reference
		public void ClearNativeMemory(bool isFirst)
		{
			// Calls with isFirst true run at most once and only if nothing has cleared memory yet.
			// For example, ClearNativeMemory(false) before the first idle makes the first-idle
			// call return here. Calls with false clear again each time.
			if (isFirst && clearMemory)
				return;

			if (AppProxy == null)
				return;

			// The flag is set before the native call, so a first-idle call during ClearMemory is
			// skipped.
			clearMemory = true;
			AppProxy.ClearMemory();
		}
		private void ClearFrame()
		{
			hclFrames.Clear();
		}
		private HclFrame Get(Hncv.FrameWindow frameWindow)
		{
			if (frameWindow == null)
				return null;

			foreach (HclFrame frame in hclFrames)
			{
				if (frame.FrameWindow == frameWindow)
					return frame;
			}
			return null;
		}

		// Automation
		public void RegisterClassObjects()
		{
			AppProxy.RegisterClassObjects();
		}

		// OLE In-Place
		public void RegisterDocObject()
		{
			AppProxy.RegisterDocObject();
		}

		/// <summary>
		/// NewDocument returning 0 counts as success. nCmdShow 0 shows the frame hidden, and any
		/// other value shows it visibly. On failure the frame is closed without saving, yet its
		/// FrameProxy is still returned.
		/// </summary>
		public HclAppModule.HclFrameProxy CreateNewFrame(int nCmdShow)
		{
			HclFrame hclFrame = CreateFrame(); 
			if (hclFrame == null)
				return null;

			if (hclFrame.NewDocument() == 0)
			{
				if (nCmdShow == 0)
					hclFrame.ShowFrame(false);
				else
					hclFrame.ShowFrame(true);
			}
			else
			{
				hclFrame.CloseFrame(Hcl.Define.HclDef.FrameSaveOption.No);
			}
			return hclFrame.FrameProxy;
		}
		#endregion

		#region VC
		/// <summary>
		/// Registers the same status handler as the manual variant, so both start paths update the
		/// status bar in the same way.
		/// </summary>
		public void InitHNetComService()
		{
			Instance.FrameEngine.StartVCServiceHost();
			Instance.FrameEngine.SetHNetCommunicateHandler(null, HNetStatusCommunicateHandler);
		}

		public void InitHNetComServiceManual()
		{
			// The HFK_VC key in this command line is one of the keys HNetStatusCommunicateHandler
			// acts on.
			string strCmdLine = "-F HFK_VC";
			Instance.FrameEngine.StartHNetHostServiceManual(strCmdLine, true);
			Instance.FrameEngine.SetHNetCommunicateHandler(null, HNetStatusCommunicateHandler);
		}

		private void HNetStatusCommunicateHandler(object sender, int status, string functionKey)
		{
			// Only status values 1 and 2 are handled. functionKey must not be null, because Equals
			// is called on it.
			if (status != 1 && status != 2)
				return;
			if (functionKey.Equals("HFK_VC") || functionKey.Equals("HFK_COM"))
			{
				HclFrame hclFrame = null;
				Hncw.Label statusVoiceControlWaitLabel = null;
				Hncv.View statusBarDescriptionView = null;
				Hncv.View statusBarSepVoiceStatusView = null;
				// First hides the voice label and its separator in every frame, so only the
				// current frame can show them afterwards.
				for (int i = 0; i < Instance.GetFrameCount(); i++)
				{
					hclFrame = Instance.GetAt(i);
					statusVoiceControlWaitLabel = hclFrame.FrameWindow.StatusBarPanel.Find("IDC_VoiceStatus", true) as Hncw.Label;
					if (statusVoiceControlWaitLabel != null)
					{
						statusVoiceControlWaitLabel.Caption = "";
						statusVoiceControlWaitLabel.Visibility = Hncat.Visibility.Hidden;
					}
					statusBarSepVoiceStatusView = hclFrame.FrameWindow.StatusBarPanel.Find("StatusBarVoiceStatusSeparator", true);
					if (statusBarSepVoiceStatusView != null)
						statusBarSepVoiceStatusView.Visibility = Hncat.Visibility.Hidden;
				}

				if (Instance.Current == null)
					return;
				statusVoiceControlWaitLabel = Instance.Current.FrameWindow.StatusBarPanel.Find("IDC_VoiceStatus", true) as Hncw.Label;
				statusBarDescriptionView = Instance.Current.FrameWindow.StatusBarPanel.Find("StatusBarDescription", true);
				statusBarSepVoiceStatusView = Instance.Current.FrameWindow.StatusBarPanel.Find("StatusBarVoiceStatusSeparator", true);
				// Only status 1 with HFK_VC shows the wait text; status 2, or HFK_COM, leaves
				// everything hidden.
				if (statusVoiceControlWaitLabel != null && status == 1 && functionKey.Equals("HFK_VC"))
				{
					statusVoiceControlWaitLabel.Caption = "[" + StringManager.GetString("IDS_VoiceControlWait") + "]";
					statusVoiceControlWaitLabel.Visibility = Hncat.Visibility.Visible;

					// The separator copies the description's visibility, so it shows only when
					// there is a description to separate from.
					if (statusBarDescriptionView != null && statusBarSepVoiceStatusView != null)
						statusBarSepVoiceStatusView.Visibility = statusBarDescriptionView.Visibility;
				}
			}
		}
		#endregion
	}
}
