/*
 * Starts the HCell process. Main tries to load and hash-check the BlackFort library, then AppStart
 * parses the command line to decide whether the process runs as a single instance. OnStartup
 * builds the WPF Application, registers the native DLLs and blocks in application.Run until exit.
 * The WPF Startup event and forwarded second launches both go through StartApp, which initializes
 * the engines once, guarded by IsInitApp, and hands the command to HclApp. The splash is shown
 * early and closed on first frame load, on failure or on exit.
 */
using System;
using System.Windows;
using System.Security;
using System.IO;
using System.Xml;
using System.Runtime;
using Microsoft.VisualBasic.ApplicationServices; 
using Hnc.Office.Controls;
using Hnc.Office.Util;
using Hnc.Controls;
using Hnc.SplashScreen;
using Hnc.Controls.Native;
using Hnc.Controls.Manager;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using System.ComponentModel;

using System.Threading;

using Hnc.Util;
using HncBaseModule;
using HncOfficeModule;
using HncAppModule;

using System.Windows.Interop;

namespace Hcl
{
    internal sealed class HclAppMain : WindowsFormsApplicationBase
    {
        /// <summary>
        /// English fallback for the unhandled-exception box; InitApp replaces it with the localized
        /// IDS_UnhandledException string once the string manager is ready.
        /// </summary>
        string unhandledExceptionMessage = "An error occured while running the program.\nDo you want to exit?";
        /// <summary>
        /// These values are cast to int and passed to HclApp.InitAppEngine.
        /// </summary>
        enum HCLAUTO_MODE { HCLAUTO_HCELL_MODE = 1, HCLAUTO_EXCEL_MODE = 2 };
        /// <summary>
        /// Starts in HCell mode; InitApp switches it to Excel mode for an XlMode command line, and
        /// OnStartupNextInstance ignores launches whose mode differs.
        /// </summary>
        HCLAUTO_MODE automationMode { get; set; }
        /// <summary>
        /// Set only at the end of a fully successful InitApp. It makes later InitApp calls return
        /// at once and stops the splash from showing on later launches.
        /// </summary>
        private bool IsInitApp { get; set; }
        private Application application;
        private Hnc.SplashScreen.SplashScreen splash = null;
        private const string ProductName = "hoffice";
        private const string VersionName = "100";
        private const string AppName = "HCell";
        /// <summary>
        /// Results of LoadBlackFort: NO_USE_LOAD when the option disables it, SUCCESS_LOAD when the
        /// module is present or loaded, FAIL_LOAD otherwise.
        /// </summary>
        private const int NO_USE_LOAD = 0;
        private const int SUCCESS_LOAD = 1;
        private const int FAIL_LOAD = -1;
        /// <summary>
        /// Compared with CompareTo against a digest built with the X2 format (uppercase hex), so
        /// this constant must stay uppercase.
        /// </summary>
        private const string _BLACKFORT_HASH_VALUE = "49DE5A422BA21FC67A018889922C987FE7B277C2FC324AFC78A00528B2F5BCDA";
        private const string _BFAMD_HASH_VALUE = "cf1e6ed6e6df8b9f058f792c5b1b82a4c0895f3373799ffce7d378e2c55da5ef";
        /// <summary>
        /// Starts as FAIL_LOAD (-1). Main overwrites it first, and InitApp retries the load only
        /// while it is still FAIL_LOAD.
        /// </summary>
        private static int isLoadedBlackFort = -1;
        /// <summary>
        /// Static, so ShowSplash does its work at most once per process, even though both OnStartup
        /// and StartApp can call it.
        /// </summary>
        private static bool isShowSplash = false;

        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        static extern IntPtr LoadLibraryW([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string fileName);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        private static extern void FreeLibrary(IntPtr hModule);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "GetModuleHandle")]
        private static extern IntPtr GetModuleHandleW([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string moduleName);

        /// <summary>
        /// Returns NO_USE_LOAD when the option file disables BlackFort and SUCCESS_LOAD when the
        /// module is already in the process. Otherwise it loads the file next to the executable
        /// only if the file exists and its SHA-256 matches _BLACKFORT_HASH_VALUE. Any exception
        /// while reading or hashing yields FAIL_LOAD.
        /// </summary>
        private static int LoadBlackFort()
        {
            if (!PreCheckBlackFort())
                return NO_USE_LOAD;
            
            // GetModuleHandle on the same full path detects an earlier successful load, e.g. when
            // InitApp retries after Main, so the library is not loaded twice.
            IntPtr blackFortModule = GetModuleBlackFort();
            if (blackFortModule != IntPtr.Zero) 
                return SUCCESS_LOAD;

            string blackFortPath = string.Empty;
            GetPathBlackFort(ref blackFortPath);

            if (string.IsNullOrEmpty(blackFortPath))
            {
                return FAIL_LOAD;
            }

            if (!File.Exists(blackFortPath))
            {
                return FAIL_LOAD;
            }

            FileStream fs = null;
            System.Security.Cryptography.SHA256 sha256 = null;
            try
            {
                fs = new FileStream(blackFortPath, FileMode.Open, FileAccess.Read);
                if (fs == null)
                {
                    return FAIL_LOAD;
                }

                sha256 = new System.Security.Cryptography.SHA256Managed();
                // Hashes the whole file through the stream; the stream is closed before
                // LoadLibraryW opens the file again.
                byte[] hashValue = sha256.ComputeHash(fs);
                fs.Close();  fs.Dispose(); fs = null;
                sha256.Clear();  sha256.Dispose(); sha256 = null;

                string sha256Str = string.Empty;
                // Builds a 64-character string, two uppercase hex digits per byte of the 32-byte
                // digest, e.g. byte 0x0A becomes "0A".
                for (int i = 0; i < hashValue.Length; i++)
                    sha256Str += string.Format("{0:X2}", hashValue[i]);

                if (string.IsNullOrEmpty(sha256Str))
                {
                    return FAIL_LOAD;
                }

                if (sha256Str.CompareTo(_BLACKFORT_HASH_VALUE) != 0)
                {
                    return FAIL_LOAD;
                }

            }
            catch (Exception)
            {
                if (fs != null) { fs.Close(); fs.Dispose(); fs = null; }
                if (sha256 != null) { sha256.Clear(); sha256.Dispose(); sha256 = null; }
                return FAIL_LOAD;
            }
            
            // Loading happens only after the hash matched; a zero handle from LoadLibraryW gives
            // FAIL_LOAD.
            IntPtr moduleHandle = LoadLibraryW(blackFortPath);

            if (moduleHandle == IntPtr.Zero)
            {
                return FAIL_LOAD;
            }

            return SUCCESS_LOAD;
        }

        private static void UnLoadBlackFort()
        {
        }

        /// <summary>
        /// Returns the handle of the BlackFort module if it is already loaded in this process, else
        /// IntPtr.Zero.
        /// </summary>
        private static IntPtr GetModuleBlackFort()
        {
            string blackFortPath = string.Empty;
            GetPathBlackFort(ref blackFortPath);

            if (string.IsNullOrEmpty(blackFortPath))
            {
                return IntPtr.Zero;
            }

            return GetModuleHandleW(blackFortPath);
            
        }

        /// <summary>
        /// Returns false only when the common optionInfo.xml under AppData\Hnc\User\Common\100 has
        /// a Common/OptionInfo/DisableBlackFort element whose value attribute parses to 1. A
        /// missing file, node or attribute, a non-numeric value or any load exception all return
        /// true, so loading goes ahead by default.
        /// </summary>
        private static bool PreCheckBlackFort()
        {
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify);
            string appDataRootPath = string.Format(@"{0}\Hnc\", appDataPath);
            string appDataUserPath = string.Format(@"{0}{1}\", appDataRootPath, "User");

            string optionFile = string.Format(@"{0}{1}\{2}\optionInfo.xml", appDataUserPath, "Common", VersionName);
            if (string.IsNullOrEmpty(optionFile))
                return true;

            try
            {
                if (!File.Exists(optionFile))
                {
                    return true;
                }

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver set, loading the document does not fetch external entities or
                // DTDs.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(optionFile);

                string c_common = "Common";
                string c_optionInfo = "OptionInfo";
                string c_blackfort = "DisableBlackFort";
                string c_value = "value";

                XmlNode root = xmlDoc.DocumentElement;
                if (root == null) { return true; }

                // SelectSingleNode with a bare name matches only child elements, so each step goes
                // down exactly one level from the root.
                XmlNode common = root.SelectSingleNode(c_common);
                if (common == null) { return true; }

                XmlNode optionInfo = common.SelectSingleNode(c_optionInfo);
                if (optionInfo == null) { return true; }

                XmlNode blackfort = optionInfo.SelectSingleNode(c_blackfort);
                if (blackfort == null) { return true; }

                if (blackfort.Attributes[c_value] == null)
                {
                    return true;
                }

                // Int32.Parse throws on non-numeric text; the empty catch below turns that into a
                // return of true.
                int value = Int32.Parse(blackfort.Attributes[c_value].Value);
                if (value == 1)
                {
                    return false;
                }
            }
            catch (Exception)
            {

            }

            return true;
        }

        /// <summary>
        /// Builds the BlackFort path from the directory of the executing assembly, falls back to
        /// the AppDomain base directory when that is empty, and makes sure a separator follows
        /// before the file name is appended.
        /// </summary>
        private static void GetPathBlackFort(ref string blackFortPath)
        {
            string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string currentPath = System.IO.Path.GetDirectoryName(exePath);

            if (string.IsNullOrEmpty(currentPath))
            {
                currentPath = AppDomain.CurrentDomain.BaseDirectory;
            }

            if (currentPath[currentPath.Length - 1] != '\\')
            {
                currentPath += "\\";
            }

            currentPath += "\\A3Dll32.dll";

            blackFortPath = currentPath;
        }

        /// <summary>
        /// STAThread is required for the WPF Application created later on this thread. BlackFort is
        /// loaded before anything else, so its result is already in isLoadedBlackFort when InitApp
        /// checks it.
        /// </summary>
        [STAThread()]
        public static void Main(String[] args)
        {
            isLoadedBlackFort = LoadBlackFort();

            AppStart(args);

            UnLoadBlackFort();
        }

        static public void AppStart(string[] args)
        {
            HclCommandParser commandParser = new HclCommandParser();
            commandParser.ExecuteParsing(args);

            bool singleInstance = true;
            // Any shell command other than Normal, such as a document, embedding, server or
            // automation switch, help, version or DDE, starts its own process; only a plain start
            // joins an existing instance.
            switch (commandParser.ShellCommand)
            {
                case CommandParser.ShellCommandType.Prototype:
                case CommandParser.ShellCommandType.Document:
                case CommandParser.ShellCommandType.Embedding:
                case CommandParser.ShellCommandType.ServerSwitch:
                case CommandParser.ShellCommandType.AutomationSwitch:
                case CommandParser.ShellCommandType.ShowHelp:
                case CommandParser.ShellCommandType.ShowVer:
                case CommandParser.ShellCommandType.DdeNoOle:
                    singleInstance = false;
                    break;
                case CommandParser.ShellCommandType.Normal:
                default:
                    singleInstance = true;
                    break;
            }

            HclAppMain appMain = new HclAppMain(singleInstance);
            // OnStartup blocks in application.Run, so this returns only after the WPF application
            // exits or dependency loading fails.
            appMain.Run(args);
            return;
        }



        public HclAppMain(bool singleInstance)
        {
            // With IsSingleInstance true, a second launch is forwarded to the running process's
            // OnStartupNextInstance instead of starting again.
            this.IsSingleInstance = singleInstance;
            this.automationMode = HCLAUTO_MODE.HCLAUTO_HCELL_MODE;
        }

        protected override bool OnStartup(Microsoft.VisualBasic.ApplicationServices.StartupEventArgs eventArgs)
        {

            // The handlers are attached before application.Run below, which raises Startup.
            this.application = new Application();
            application.Startup += new System.Windows.StartupEventHandler(application_Startup);
            application.Exit += new ExitEventHandler(application_Exit);
            application.DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(application_DispatcherUnhandledException);

            // Copies the read-only CommandLine collection into an array for the parser.
            string[] args = new string[eventArgs.CommandLine.Count];
            int i = 0;
            foreach (string arg in eventArgs.CommandLine)
                args[i++] = arg;

            Hnc.Office.Util.CommandParser commandParser = new Hnc.Office.Util.CommandParser();
            commandParser.ExecuteParsing(args);

            // Only ShowLogo is read from this parse; the splash is shown before the native DLLs
            // are loaded.
            if (!this.IsInitApp && commandParser.ShowLogo == true)
                this.ShowSplash();

            // On failure the loader is shut down and the splash closed, and application.Run is
            // never reached.
            if (!InitDependencyLoader())
            {
                ExitDependencyLoader();

                if (splash != null)
                {
                    this.splash.Close();
                    this.splash = null;
                }

                return false;
            }

            // Blocks until the WPF application shuts down; the dependency loader is exited only
            // after that.
            application.Run();

            ExitDependencyLoader();

            // Returning false tells the base class not to continue its own startup, since the WPF
            // application has already run to completion.
            return false;
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            string[] args = new string[eventArgs.CommandLine.Count];
            int i = 0;
            foreach (string arg in eventArgs.CommandLine)
                args[i++] = arg;

            HclCommandParser commandParser = new HclCommandParser();
            commandParser.ExecuteParsing(args);

            // A forwarded launch is ignored when its XlMode flag does not match this process's
            // mode, e.g. an XlMode launch that reaches an HCell-mode process.
            if (commandParser.IsXlMode != (automationMode == HCLAUTO_MODE.HCLAUTO_EXCEL_MODE))
                return;

            // A forwarded -RegServer start registers as a first start does.
            HclApp.Instance.PreProcessShellCommand(commandParser);

            this.StartApp(commandParser);
        }

        private void application_Startup(object sender, System.Windows.StartupEventArgs e)
        {
            HclCommandParser commandParser = new HclCommandParser();
            // This parse uses HclCommandParser, and its result drives both PreProcessShellCommand
            // and StartApp.
            commandParser.ExecuteParsing(e.Args);
            
            // Shell 명령 예외적으로 처리
            HclApp.Instance.PreProcessShellCommand(commandParser);
            
            // A failed first start closes the splash and shuts the application down, which ends
            // application.Run in OnStartup.
            if (!this.StartApp(commandParser))
            {
                if (splash != null)
                {
                    this.splash.Close();
                    this.splash = null;
                }

                application.Shutdown();
            }
        }

        /// <summary>
        /// Registers five HCell DLLs after the loader's existing entries and reserves them along
        /// with entries reserved by number. For example, with 54 existing entries HCellApp.dll gets
        /// index 54 and HCellABase.dll gets 58. The second argument splits the reservations into
        /// two groups: LoadAllReservedDll(0) runs here and decides the result, and
        /// LoadAllReservedDll(1) runs later on InitApp's background worker.
        /// </summary>
        static bool InitDependencyLoader()
        {
            HncBaseModule.DllDependencyLoader.InitDependencyLoader();

            uint dllInfoBegin = HncBaseModule.DllDependencyLoader.GetDllInfoCount();
            uint HCellApp_idx = dllInfoBegin + 0;
            uint NxImgMan2_idx = dllInfoBegin + 1;
            uint HCellBook_idx = dllInfoBegin + 2;
            uint HCellBase_idx = dllInfoBegin + 3;
            uint HCellABase_idx = dllInfoBegin + 4;

            HncBaseModule.DllDependencyLoader.AddDllInfo(HCellApp_idx, "HCellApp.dll");
            HncBaseModule.DllDependencyLoader.AddDllInfo(NxImgMan2_idx, "NxImgMan2.dll");
            HncBaseModule.DllDependencyLoader.AddDllInfo(HCellBook_idx, "HCellBook.dll");
            HncBaseModule.DllDependencyLoader.AddDllInfo(HCellBase_idx, "HCellBase.dll");
            HncBaseModule.DllDependencyLoader.AddDllInfo(HCellABase_idx, "HCellABase.dll");

            HncBaseModule.DllDependencyLoader.LoadReservedDll(49u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(51u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(7u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(18u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(5u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(6u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(15u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(8u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(HCellApp_idx, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(NxImgMan2_idx, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(HCellBook_idx, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(50u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(HCellBase_idx, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(13u, 0);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(24u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(17u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(52u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(14u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(16u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(53u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(10u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(27u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(38u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(33u, 1);
            HncBaseModule.DllDependencyLoader.LoadReservedDll(HCellABase_idx, 1);

            return HncBaseModule.DllDependencyLoader.LoadAllReservedDll(0);
        }

        static void ExitDependencyLoader()
        {
            HncBaseModule.DllDependencyLoader.ExitDependencyLoader();
        }

        /// <summary>
        /// Returns true only when initialization and HclApp's shell-command processing both
        /// succeed.
        /// </summary>
        private bool StartApp(HclCommandParser commandParser)
        {
            // When the app is initialized and a system dialog is open in the current frame, the
            // request is queued again at Background priority and false is returned for now.
            // OnStartupNextInstance ignores that return value.
            if (this.IsInitApp && HclApp.ControlEngine != null && HclApp.ControlEngine.FrameSite != null)
            {
                IntPtr currentDialogHandle = HclApp.ControlEngine.FrameSite.GetSystemDialogHandle(HclApp.ControlEngine.FrameSite.CurrentFrame);
                if (currentDialogHandle != IntPtr.Zero)
                {
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, (Action)(() => this.StartApp(commandParser)));
                    return false;
                }
            }

            if (ComponentDispatcher.IsThreadModal) HclApp.ControlEngine.DlgManager.ClearModal();

            // On a forwarded launch after initialization IsInitApp is true, so no splash is shown.
            if (!this.IsInitApp && commandParser.ShowLogo == true)
                this.ShowSplash();

            if (!InitApp(commandParser))
                return false;

            if (!Hcl.HclApp.Instance.ProcessShellCommand(commandParser))
                return false;

            return true;
        }

        /// <summary>
        /// Runs once; later calls return true at once. After the exception filter, frame engine and
        /// app engine creation, a background worker loads the group-1 DLLs and runs InitAppEngine.
        /// Meanwhile this thread initializes the string, data source, skin, culture font and
        /// command managers, and WaitOne joins the two before DRM registration and
        /// PostInitAppEngine.
        /// </summary>
        private bool InitApp(HclCommandParser commandParser)
        {
            if (this.IsInitApp == true)
                return true;

            HncOfficeModule.HncUEF.SetHncUnhandledExceptionFilter();

            InitFrameEngine();

            if (commandParser.IsXlMode == true)
                automationMode = HCLAUTO_MODE.HCLAUTO_EXCEL_MODE;

            bool isSuccess = false;

            // isSuccess starts as CreateAppEngine's result and only the worker lowers it. A failed
            // create still runs the worker, but InitApp then returns false after the join.
            isSuccess = CreateAppEngine();

            bool embedded = commandParser.ShellCommand == CommandParser.ShellCommandType.Embedding;

            // Signalled in the worker's finally block, so WaitOne below returns even when
            // InitAppEngine throws.
            AutoResetEvent initAppEngineEvent = new AutoResetEvent(false);
            
            BackgroundWorker initAppEngineWorker = new BackgroundWorker();

            initAppEngineWorker.DoWork += (sender, e) => {
                try
                {
                    HncBaseModule.DllDependencyLoader.LoadAllReservedDll(1);
                    this.InitAppEngine(embedded);
                }
                catch (Exception)
                {
                    // The worker swallows the exception; its only trace is isSuccess becoming
                    // false.
                    isSuccess = false;
                }
                finally
                {
                    initAppEngineEvent.Set();
                }
            };

            initAppEngineWorker.RunWorkerAsync();
      
            HclApp.Instance.FrameEngine.ControlEngine.StringManager.InitInternal();
            // The localized text replaces the English fallback used by the unhandled-exception
            // box.
            unhandledExceptionMessage = HclApp.StringManager.GetString("IDS_UnhandledException");
            HclApp.Instance.FrameEngine.DataSourceManager.InitInternal();
            HclApp.Instance.FrameEngine.ControlEngine.SkinManager.InitInternal_NoFrame();
            
            (HclApp.Instance.FrameEngine.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).CultureFontManager.InitInternal();
            HclApp.Instance.FrameEngine.CommandManager.InitInternal();
       
            // Blocks this thread until the worker signals; every step after this one relies on
            // InitAppEngine having finished.
            initAppEngineEvent.WaitOne();

            // RegisterDRMModule runs before the isSuccess check, so it runs even when the worker
            // failed.
            HclApp.Instance.RegisterDRMModule();

            if (isSuccess == false)
                return false;

            ((Hnc.Controls.Framework)HclApp.Framework).SettingAppSplashDelegate(this.HideSplash, this.RestoreSplash);

            if (PostInitAppEngine() == false)
                return false;
      
            // If Main's load failed, it is retried once. A second failure asks the user with
            // IDS_SECURITY_QUEST while the splash is hidden, and a No answer stops startup.
            // NO_USE_LOAD and SUCCESS_LOAD skip this block.
            if (isLoadedBlackFort == FAIL_LOAD)
            {
                if(LoadBlackFort() == FAIL_LOAD)
                {
                    if (splash != null && isShowSplash == true)
                    {
                        splash.Hide();
                    }

                    if (HclApp.Instance.FrameEngine.ControlEngine.Framework.WarningMessageUsingKey("IDS_SECURITY_QUEST", "IDS_HCell", (int) HDialogResult.Yes) == (uint) HDialogResult.No)
                    {
                        return false;
                    }
                   
                    if (splash != null && isShowSplash == true)
                    {
                        splash.Show();
                    }
                }
            }
            
            // Reached only on full success, so a failed InitApp can run again on the next
            // StartApp.
            IsInitApp = true;

            return true;
        }

        /// <summary>
        /// HideSplash and RestoreSplash are given to the framework through SettingAppSplashDelegate
        /// and removed on first frame load; neither does anything unless a splash was shown.
        /// </summary>
        private void HideSplash()
        {
            if (this.splash != null && isShowSplash == true)
            {
                this.splash.Hide();
            }
        }

        private void RestoreSplash()
        {
            if (this.splash != null && isShowSplash == true)
            {
                // When the framework reports a changed splash, the image is swapped before the
                // splash is shown again.
                if (((Hnc.Controls.Framework)HclApp.Framework).SplashChanged == true)
                {
                    this.splash.ChangeSplashImage();
                }
                this.splash.Show();
            }
        }

        /// <summary>
        /// Uses a separate Engine with the data model disabled only to resolve the culture, the
        /// logo path and the saved Frame position, then places the splash from that position.
        /// </summary>
        private void ShowSplash()
        {
            if (isShowSplash == true) return;

            Engine _Engine = new Engine(disableFramwork: false, disableDataModel: true);
            String commn_optionFilePath = String.Empty;
            String own_optionFilePath = String.Empty;
            commn_optionFilePath = String.Format(@"{0}\Hnc\User\Common\{1}\optionInfo.xml", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), VersionName);
            own_optionFilePath = String.Format(@"{0}optionInfo.xml", PathManager.ExeDir);

            _Engine.Init(ProductName, VersionName, AppName, null, null, Hnc.Frame.FrameEngine.GetRealCultureName(null, Hnc.Frame.FrameEngine.CreateThemeInfo(AppName, VersionName), AppName, VersionName, commn_optionFilePath, own_optionFilePath), null, null);

            string Imagepath = _Engine.ImageManager.GetFullPath("hcell_logo.png");
            if (Imagepath != null)
            {
                System.Windows.Size size = new System.Windows.Size();
                System.Windows.Point pt = new System.Windows.Point();
                System.Windows.Rect rect = new System.Windows.Rect();
                if (_Engine.RecentManager.GetPositionInfo("Frame", ref size, ref pt, true) == true)
                {
                    rect = new System.Windows.Rect(pt, size);
                }
                // With no saved Frame position, an empty Rect is passed to GetWorkingRect.
                System.Windows.Rect workingrect = CoordinateUtil.GetWorkingRect(rect);


                this.splash = new Hnc.SplashScreen.SplashScreen(Imagepath, workingrect);

                this.splash.Show();
            }
            // Set even when the logo image is not found, so no second attempt is made.
            isShowSplash = true;
        }

        /// <summary>
        /// Closes the splash if it is still open, clears the saved positions of four named frames
        /// and deletes TalkafeUtil temp files before the engines are exited.
        /// </summary>
        private void application_Exit(object sender, ExitEventArgs e)
        {
            
            if (this.splash != null)
            {
                this.splash.Close();
                this.splash = null;
            }
            HclApp.ControlEngine.RecentManager.ClearFramePosition("HanPhoto");
            HclApp.ControlEngine.RecentManager.ClearFramePosition("TextTo3D");
            HclApp.ControlEngine.RecentManager.ClearFramePosition("HncFinder");
            HclApp.ControlEngine.RecentManager.ClearFramePosition("HncDic");

            TalkafeUtil.DeleteTempFile();
            // Frame Engine 을 먼저 Exit 한다.
            HclApp.Instance.FrameEngine.Exit();

            this.ExitAppEngine();
        }

        /// <summary>
        /// When the ErrorReportLog option is on, the exception is logged and the log uploaded
        /// first. Answering Yes leaves Handled false so the exception ends the application; any
        /// other answer marks it handled and keeps running.
        /// </summary>
        private void application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            if (((Hnc.Controls.Framework)HclApp.Framework).IsOption("ErrorReportLog"))
            {
                string exLogPath = LogUtil.PrintUnHandldedException(HclApp.PathManager.AppName, e);
                HncUEF.UploadDumpServer(exLogPath, AppName);
            }

            MessageBoxResult mbResult = System.Windows.MessageBox.Show(this.unhandledExceptionMessage + "\n\n" + e.Exception.Message, HclApp.PathManager.AppName, MessageBoxButton.YesNo, MessageBoxImage.Stop);
            if (mbResult != MessageBoxResult.Yes)
            {
                e.Handled = true;
            }
        }

        private bool CreateAppEngine()
        {
            return HclApp.Instance.CreateAppEngine();
        }

        private void InitAppEngine(bool embedded)
        {
            HclApp.Instance.InitAppEngine(embedded, (int)automationMode);
        }

        private bool PostInitAppEngine()
        {
            return HclApp.Instance.PostInitAppEngine();
        }

        private void ExitAppEngine()
        {
            HclApp.Instance.ExitAppEngine();
        }

        #region FrameEngine
        /// <summary>
        /// Called from InitApp before any FrameEngine manager is initialized; it also hooks the
        /// first-frame-loaded and all-frames-closed events.
        /// </summary>
        private void InitFrameEngine()
        {
            HclApp.Instance.FrameEngine.Init(ProductName, VersionName, AppName);
            HclApp.Instance.FrameEngine.FrameManager.FirstFrameLoaded += new EventHandler(FrameManager_FirstFrameLoaded);
            HclApp.Instance.FrameEngine.FrameManager.AllFrameClosed += new EventHandler(FrameManager_AllFrameClosed);
        }

        /// <summary>
        /// A null sender is ignored. Otherwise the splash is closed, the splash delegates are
        /// removed, and InitHNetComService is queued at Background priority on the frame's
        /// dispatcher so it runs after pending higher-priority work.
        /// </summary>
        private void FrameManager_FirstFrameLoaded(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (this.splash != null)
                {
                    this.splash.Close();
                    this.splash = null;
                }

                ((Hnc.Controls.Framework)HclApp.Framework).RemoveAppSplashDelegate();

                FrameWindow frmWindow = sender as FrameWindow;
                frmWindow.GetNativeImpl().Dispatcher.BeginInvoke(new Action(() =>
                {
                    HclApp.Instance.InitHNetComService();
                }), System.Windows.Threading.DispatcherPriority.Background);
               
            }
        }

        /// <summary>
        /// Closes every remaining WPF window and disposes those that implement IDisposable.
        /// </summary>
        private void FrameManager_AllFrameClosed(object sender, EventArgs e)
        {
            foreach (System.Windows.Window window in System.Windows.Application.Current.Windows)
            {
                window.Close();
                if (window is IDisposable)
                {
                    (window as IDisposable).Dispose();
                }
            }
        }
        #endregion
    }
}
