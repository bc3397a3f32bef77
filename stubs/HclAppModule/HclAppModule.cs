// Stand-in for the native spreadsheet engine's application module (HclAppModule). No engine is rebuilt: a proxy keeps
// what it is given and what is set on it, records the actions run, and answers neutral values otherwise.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using HncParameterSetModule;

namespace HclAppModule
{
    public interface IHclAppSiteCli { }
    /// <summary>What the engine asks of a frame's window: a name to save to, the options of saving as PDF, a close, its caption, its layout's parts (bits: 1 the sheet tabs, -1 all).</summary>
    public interface IHclFrameSiteCli
    {
        void UpdateCaption();
        void UpdateLayout(int layoutType);
        bool GetSaveAsFilename(ref string path, ref uint saveAttr, ref int filterIndex, string initialFileName, string fileFilter, string dialogTitle);
        void GetSavePdfOptions(ref int nRange, ref int nTarget, ref int nQuality, ref int nHiddenSheet, ref int nStartPage, ref int nEndPage);
        bool CloseFrame(int option);
    }
    public interface IHclEqEditSiteCli { }
    public interface IHclPivotLayoutSiteCli { }
    public interface IHclActionHistorySiteCli { }

    public interface ICurrentMakerGetter
    {
        HclMarker GetCurrentMarker();
    }

    public interface IDocumentsManager
    {
        int GetBookList(List<KeyValuePair<string, uint>> books);
        int GetSheetList(int bookIdx, List<string> sheets);
    }

    /// <summary>The application object of the engine.</summary>
    public partial class HclAppProxy : NativeStore, IDisposable
    {
        private bool created, initialized;

        public IHclAppSiteCli Site { get; private set; }
        /// <summary>The framework the engine was made with; its frames ask the user and record files through it.</summary>
        internal static HncOfficeModule.IOfficeFrameworkSiteCli Framework { get; private set; }
        public int IdleCount { get; private set; }
        public int ClearMemoryCount { get; private set; }
        public bool? RegisteredServer { get; private set; }

        public void CreateInstance(HncOfficeModule.IOfficeFrameworkSiteCli framework, HncOfficeModule.IShapeEngineResSiteCli shape,
            HncOfficeModule.IUIEngineResSiteCli ui, HncOfficeModule.IEditorResSiteCli editor, HncOfficeModule.ITableResSiteCli table,
            HncOfficeModule.IChartResSiteCli chart, HncOfficeModule.IDiagramEngineResSiteCli diagram)
        {
            created = true;
            Framework = framework;
            // A fresh engine is titled with the application's title, the framework's IDS_AppTitle, until a caption is set.
            Hnc.Controls.Framework controls = framework as Hnc.Controls.Framework;
            if (controls != null) SetCaption(controls.Engine.StringManager.GetString("IDS_AppTitle"));
        }

        public bool IsValidNativeInstance() { return created; }
        public void SetSite(IHclAppSiteCli site) { Site = site; }
        public void InitInstance(bool embedded, int automationMode) { initialized = created; }
        public bool PostInitInstance() { return initialized; }
        public bool CanCreateNewFrame() { return created; }
        /// <summary>Closes each frame through its window; false when one stays open.</summary>
        public bool CloseAllFrames()
        {
            foreach (HclFrameProxy frame in HclFrameProxy.Frames.ToArray())
                if (frame.Site != null && !frame.Site.CloseFrame(0)) return false;
            return true;
        }
        public void OnIdle(int idleCount) { IdleCount++; }
        public void ClearMemory() { ClearMemoryCount++; }
        public string GetCaption() { return GetValue<string>("Caption"); }
        public void SetCaption(string value) { SetValue("Caption", value); }
        public void RegisterServer(bool v1) { RegisteredServer = v1; }
        public void RegisterClassObjects() { SetValue("ClassObjects", true); }
        public void RegisterDocObject() { SetValue("DocObject", true); }
        public void RegisterDRMModule() { SetValue("DRMModule", true); }
        public int GetBookList(List<KeyValuePair<string, uint>> books) { return books.Count; }
        public int GetSheetList(int bookIdx, List<string> sheets) { return sheets.Count; }
        public string ConvertIfNetfficePath(string path) { return path; }
        public void Dispose() { created = false; }
    }

    /// <summary>What the automation interface of a frame is bound to.</summary>
    public partial class FrameAutomationSite : IDisposable
    {
        public Hnc.Controls.Views.FrameWindow FrameWindow { get; set; }
        public void Dispose() { FrameWindow = null; }
    }

    /// <summary>A frame of the engine: its document, marker and UI helper.</summary>
    public partial class HclFrameProxy : NativeStore, IDisposable
    {
        private HclDocProxy docProxy;

        /// <summary>The engine's frames, until each is disposed.</summary>
        internal static readonly List<HclFrameProxy> Frames = new List<HclFrameProxy>();

        public HclFrameProxy(IHclFrameSiteCli site, FrameAutomationSite automationSite)
        {
            Site = site;
            Marker = new HclMarker(this);
            UIHelper = new UIHelper(this);
            Frames.Add(this);
        }

        public IHclFrameSiteCli Site { get; private set; }
        public HclMarker Marker { get; private set; }
        public UIHelper UIHelper { get; private set; }

        public HclMarker GetMarker() { return Marker; }
        public HclDocProxy GetDocProxy() { return docProxy; }
        public UIHelper GetUIHelper() { return UIHelper; }
        public UIImageManager GetUIImageManager() { return null; }

        private static int newDocuments;

        /// <summary>
        /// Makes the frame's one document object (made once, then emptied) a new empty document, titled with the
        /// engine's default name (Book1, Book2...); 0 is success.
        /// </summary>
        public int NewDocument()
        {
            if (docProxy == null) docProxy = new HclDocProxy(this);
            else docProxy.Clear();
            docProxy.SetValue("DocumentTitle", "Book" + ++newDocuments);
            return 0;
        }

        /// <summary>
        /// Opens a file that exists (a drive path's from the drive's folder) into the frame's document, records it in the
        /// recent files and shows it in the caption.
        /// </summary>
        public bool OpenDocument(string path, uint openType, uint openAttr, string arg)
        {
            if (!System.IO.File.Exists(HncOfficeModule.NetfficeDrive.LocalFile(path))) return false;
            // The frame's document proxy stays the one the frame took at its new document.
            if (docProxy == null) docProxy = new HclDocProxy(this);
            SetDocumentPath(path);
            docProxy.SetValue("ReadOnlyFile", (openAttr & 1) != 0);
            if (HclAppProxy.Framework != null) HclAppProxy.Framework.AddRecentFile(path);
            if (Site != null) Site.UpdateCaption();
            return true;
        }

        private void SetDocumentPath(string path)
        {
            docProxy.SetValue("DocumentPath", path);
            docProxy.SetValue("DocumentFullName", path);
            docProxy.SetValue("DocumentTitle", System.IO.Path.GetFileName(path));
        }

        /// <summary>
        /// Saves the document (saveAttr 2: save as, 128: as PDF; fileType 1: PDF). Save as, PDF and a document without
        /// a path ask the frame's window for a name (its filter's second type is PDF); a cancel fails. A PDF is made with
        /// the options the window gives and leaves the document's path; any other save keeps the path, clears the
        /// modified state, records the file in the recent files and updates the caption. The stand-in writes no
        /// content: it makes the file when there is none (a drive path's in the drive's folder; not without a session).
        /// </summary>
        public bool SaveDocument(string path, int fileType, uint saveAttr)
        {
            if (docProxy == null) return false;
            bool pdf = (saveAttr & 128) != 0 || fileType == 1;
            if (string.IsNullOrEmpty(path) && (saveAttr & (2 | 128)) == 0) path = docProxy.GetDocumentFullName();
            if (string.IsNullOrEmpty(path))
            {
                int filterIndex = pdf ? 2 : 1;
                string name = docProxy.GetDocumentTitle();
                if (pdf && name != null) name = System.IO.Path.ChangeExtension(name, ".pdf");
                if (!Site.GetSaveAsFilename(ref path, ref saveAttr, ref filterIndex, name, HclUtilProxy.GetSaveFilter(), null)) return false;
                pdf = HclUtilProxy.GetSaveFileType(filterIndex) == 1;
            }
            string file = HncOfficeModule.NetfficeDrive.LocalFile(path);
            if (file == null) return false;
            if (pdf)
            {
                int range = 0, target = 0, quality = 0, hiddenSheet = 0, startPage = 0, endPage = 0;
                Site.GetSavePdfOptions(ref range, ref target, ref quality, ref hiddenSheet, ref startPage, ref endPage);
                docProxy.SetValue("PdfPath", path);
                docProxy.SetValue("PdfOptions", new[] { range, target, quality, hiddenSheet, startPage, endPage });
            }
            else
            {
                SetDocumentPath(path);
                docProxy.SetValue("ReadOnlyFile", false);
                docProxy.SetValue("Modified", false);
                if (HclAppProxy.Framework != null) HclAppProxy.Framework.AddRecentFile(path);
                if (Site != null) Site.UpdateCaption();
            }
            if (file != path) System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            if (!System.IO.File.Exists(file)) System.IO.File.Create(file).Dispose();
            return true;
        }

        public bool CloseDocument()
        {
            if (docProxy != null) docProxy.Dispose();
            docProxy = null;
            return true;
        }

        public SheetTabItem.ViewPos GetActiveViewPane() { return GetValue<SheetTabItem.ViewPos>("ActiveViewPane"); }
        public bool DoVerbOleClient(int verb) { SetValue("Verb", verb); return true; }
        public bool GetHScrollBarVisibleFlag() { return GetValue<bool?>("HScrollBarVisibleFlag") ?? true; }
        public bool GetVScrollBarVisibleFlag() { return GetValue<bool?>("VScrollBarVisibleFlag") ?? true; }
        public bool GetSheetTabsVisibleFlag() { return GetValue<bool?>("SheetTabsVisibleFlag") ?? true; }
        public bool GetRunningPickRangeDialog(bool close) { return false; }
        public bool IsEditingCell() { return GetValue<bool>("EditingCell"); }
        public bool OleCloseInplaceItem() { return true; }
        /// <summary>
        /// A normal close (0) of a modified document asks the user whether to save it: yes saves (the close fails
        /// with the save), no closes, cancel keeps the frame.
        /// </summary>
        public bool OnClosingFrame(int saveOption)
        {
            if (saveOption != 0 || docProxy == null || !docProxy.GetValue<bool>("Modified") || HclAppProxy.Framework == null) return true;
            int answer = HclAppProxy.Framework.WarningMessage("Do you want to save the changes to " + docProxy.GetDocumentTitle() + "?", null, (int)Hnc.Controls.MessageType.YESNOCANCEL);
            return answer == (int)Hnc.Controls.HDialogResult.No || (answer == (int)Hnc.Controls.HDialogResult.Yes && SaveDocument(null, 0, 1));
        }
        public bool PreTranslateMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam) { return false; }
        public string[] GetDropFilesPath(IntPtr hDrop) { return new string[0]; }
        public void OnCommandAction(int actionId, ref bool isProtected) { HclActionManager.GetInstance().Record(actionId, null); }
        public void LayoutUpdated() { }
        public void OnActivate(bool active) { SetValue("Active", active); }
        public void OnIdle() { }
        public void OnMenuTabChanged() { }
        public void OnMergeHorz() { }
        public void OnMergeVert() { }
        public void OnSizeChanged(int width, int height) { }
        public void OnSplitHorz(int pos) { }
        public void OnScroll(int viewPos, bool vertical, int scrollCode, int pos) { SetValue("Scroll[" + viewPos + "]", pos); }
        public void OnSplitVert(int pos) { }
        public void RegisterStartPluginActionModule() { }
        public void RegisterStartPluginWorkspaceModule() { }
        public void RegisterXllActionModule() { }
        public void UnRegisterXllActionModule() { }
        public void SetEqEditSite(IHclEqEditSiteCli site) { SetValue("EqEditSite", site); }
        public void SetFocusMainView() { }
        public void Dispose() { CloseDocument(); Frames.Remove(this); }
    }

    /// <summary>Draws the engine's images of list items; the stand-in has none.</summary>
    public partial class UIImageManager
    {
        public IntPtr GetDrawItem(int ctrlId, int groupIndex, int itemIndex, int width, int height) { return IntPtr.Zero; }
        public bool IsResetOwnerDraw(int ctrlId, int groupIndex, int itemIndex, int width, int height) { return false; }
        public string GetOwnerDrawItemCaption(int ctrlId, int groupIndex, int itemIndex) { return string.Empty; }
    }

    /// <summary>The document object that actions run on.</summary>
    public partial class HclMarker
    {
        private readonly HclFrameProxy frame;

        public HclMarker(HclFrameProxy frame) { this.frame = frame; }

        public HclDocProxy GetDocProxy() { return frame == null ? null : frame.GetDocProxy(); }
        public HclFrameProxy GetFrameProxy() { return frame; }
        /// <summary>The fonts of the machine: the names of the font families installed, as WPF lists them (none where no WPF application runs).</summary>
        public object GetFontListInfo() { return Hnc.Controls.Dialog.WindowRunning() ? InstalledFonts() : new List<string>(); }

        private static List<string> InstalledFonts()
        {
            List<string> names = new List<string>();
            foreach (System.Windows.Media.FontFamily family in System.Windows.Media.Fonts.SystemFontFamilies) names.Add(family.Source);
            return names;
        }
    }

    /// <summary>A workbook of the engine.</summary>
    public partial class HclDocProxy : NativeStore, IDisposable
    {
        private readonly HclFrameProxy frame;
        private GCHandle handle;

        /// <summary>A workbook of the frame, which it calls back when its sheets change.</summary>
        public HclDocProxy(HclFrameProxy frame) { this.frame = frame; }

        public string GetDocumentPath() { return GetValue<string>("DocumentPath"); }
        public string GetDocumentFullName() { return GetValue<string>("DocumentFullName"); }
        public string GetDocumentTitle() { return GetValue<string>("DocumentTitle"); }
        public bool IsReadOnlyFile() { return GetValue<bool>("ReadOnlyFile"); }
        public bool IsOpenedFile(string path) { return path != null && path == GetDocumentPath(); }
        /// <summary>A document that was neither opened from a file nor edited is empty.</summary>
        public bool CheckDocumentEmpty() { return GetDocumentPath() == null && !GetValue<bool>("Modified"); }
        public void SetValid(bool value) { SetValue("Valid", value); }
        public bool IsSupportImageType(string path) { return false; }
        /// <summary>What the engine names the workbook by, for another workbook's call (a weak handle: it keeps no workbook alive).</summary>
        public IntPtr GetNativePointer()
        {
            if (!handle.IsAllocated) handle = GCHandle.Alloc(this, GCHandleType.Weak);
            return GCHandle.ToIntPtr(handle);
        }

        /// <summary>A sheet of the workbook: its name, and whether it is selected beside the active sheet.</summary>
        private class Sheet
        {
            public string Name;
            public bool Selected;
        }

        /// <summary>The workbook's sheets; a new workbook has one.</summary>
        private List<Sheet> SheetList()
        {
            List<Sheet> sheets = GetValue<List<Sheet>>("SheetList");
            if (sheets == null) SetValue("SheetList", sheets = new List<Sheet> { new Sheet { Name = "Sheet1" } });
            return sheets;
        }

        /// <summary>A name no sheet has: "SheetN", or for a copy "Name (N)".</summary>
        private string NewSheetName(string copyOf)
        {
            List<Sheet> sheets = SheetList();
            for (int n = copyOf == null ? sheets.Count + 1 : 2; ; n++)
            {
                string name = copyOf == null ? "Sheet" + n : copyOf + " (" + n + ")";
                if (!sheets.Exists(s => s.Name == name)) return name;
            }
        }

        /// <summary>The frame shows the sheets again: its layout's sheet tabs (1).</summary>
        private void UpdateSheetTabs()
        {
            if (frame != null && frame.Site != null) frame.Site.UpdateLayout(1);
        }

        public int GetSheets() { return SheetList().Count; }
        public int GetActiveSheet() { return GetValue<int>("ActiveSheet"); }
        /// <summary>Makes the sheet active; with clearSelection the other sheets are no longer selected with it.</summary>
        public void SetActiveSheet(int index, bool clearSelection, int viewPos)
        {
            if (clearSelection) SheetList().ForEach(s => s.Selected = false);
            SetValue("ActiveSheet", index);
            UpdateSheetTabs();
        }
        public int GetSelectedSheets()
        {
            int count = 0;
            for (int i = 0; i < GetSheets(); i++) if (IsSelectedSheet(i)) count++;
            return count;
        }
        public bool IsSelectedSheet(int index) { return index == GetActiveSheet() || (index >= 0 && index < GetSheets() && SheetList()[index].Selected); }
        public void SetSelectedSheet(int index, bool select)
        {
            if (index >= 0 && index < GetSheets()) SheetList()[index].Selected = select;
            UpdateSheetTabs();
        }
        public string GetSheetName(int index) { return index >= 0 && index < GetSheets() ? SheetList()[index].Name : null; }
        public bool IsVisibleSheet(int index) { return true; }
        public bool IsSheetAutoColor(int index) { return true; }
        public int GetSheetColor(int index, bool selected) { return GetValue<int>("SheetColor[" + index + "]"); }
        public bool IsSheetDirectionRTL(int index) { return false; }
        /// <summary>Inserts a new sheet before the index (the active sheet stays active) and marks the workbook modified.</summary>
        public void InsertSheet(int index)
        {
            List<Sheet> sheets = SheetList();
            index = Math.Max(0, Math.Min(index, sheets.Count));
            sheets.Insert(index, new Sheet { Name = NewSheetName(null) });
            if (index <= GetActiveSheet()) SetValue("ActiveSheet", GetActiveSheet() + 1);
            SetValue("Modified", true);
            UpdateSheetTabs();
        }
        /// <summary>
        /// Moves or copies the selected sheets before the index of the target workbook (this one when the target is
        /// not a workbook's pointer); there they are the selected sheets, the first one active.
        /// </summary>
        public void CopySelectedSheets(IntPtr target, int index, bool move)
        {
            HclDocProxy to = target == IntPtr.Zero ? null : GCHandle.FromIntPtr(target).Target as HclDocProxy;
            if (to == null) to = this;
            List<Sheet> from = SheetList(), picked = new List<Sheet>();
            for (int i = 0; i < from.Count; i++)
            {
                if (!IsSelectedSheet(i)) continue;
                picked.Add(move ? from[i] : new Sheet { Name = to.NewSheetName(from[i].Name) });
                if (move && to == this && i < index) index--;
            }
            if (move) from.RemoveAll(picked.Contains);
            List<Sheet> into = to.SheetList();
            into.ForEach(s => s.Selected = false);
            picked.ForEach(s => s.Selected = true);
            index = Math.Max(0, Math.Min(index, into.Count));
            into.InsertRange(index, picked);
            to.SetValue("ActiveSheet", index);
            to.SetValue("Modified", true);
            if (to != this && move)
            {
                SetValue("ActiveSheet", Math.Max(0, Math.Min(GetActiveSheet(), from.Count - 1)));
                SetValue("Modified", true);
                UpdateSheetTabs();
            }
            to.UpdateSheetTabs();
        }
        /// <summary>What the tabs take of the bottom bar, in thousandths; a new workbook's tabs take 600.</summary>
        public int GetSheetTabRatio() { return GetValue<int?>("SheetTabRatio") ?? 600; }
        public void SetSheetTabRatio(int value) { SetValue("SheetTabRatio", value); }
        public bool GetEnableBookProtection() { return GetValue<bool>("EnableBookProtection"); }
        public bool GetEnableSheetProtection(int index) { return GetValue<bool>("EnableSheetProtection[" + index + "]"); }

        public string GetEditText() { return GetValue<string>("EditText") ?? string.Empty; }
        public void ModifyEditText(int start, int end, string text) { SetValue("EditText", text); SetValue("Modified", true); }
        public void StartEdit(bool p0, bool p1, bool p2) { SetValue("EditingMode", true); }
        public void EndEdit(bool commit, bool p1) { SetValue("EditingMode", false); }
        public bool IsEditingMode() { return GetValue<bool>("EditingMode"); }
        public bool IsEditingInCell() { return GetValue<bool>("EditingInCell"); }
        public void SetEditingInCell(bool value) { SetValue("EditingInCell", value); }
        public void SetEditSel(int start, int end) { }
        public bool GetSelectRangeWithArrowKey() { return GetValue<bool>("SelectRangeWithArrowKey"); }
        public void SetSelectRangeWithArrowKey(bool value) { SetValue("SelectRangeWithArrowKey", value); }
        public bool RelayKeyDownToACList(int key) { return false; }
        public void MoveActiveCell(int direction) { }
        public void ChangeAbsRel() { }
        public void ChangeCalcFormula() { }
        public bool InsertShapeFomula(string text) { return true; }
        public bool IsArrayCellsActive() { return false; }
        public bool IsOpTableCellsActive() { return false; }
        public bool IsEnableShortCut() { return true; }
        public bool IsOneEditableShapeSelected(bool p0) { return false; }

        public string[] GetCellNames() { return GetValue<string[]>("CellNames") ?? new string[0]; }
        public string FindCellName() { return GetValue<string>("CellName") ?? string.Empty; }
        public void GotoDefinedName(string name) { SetValue("CellName", name); }
        public bool EnterDefinedName(string name, int p1) { SetValue("CellName", name); return true; }
        /// <summary>Fills the set with the recently used functions (an empty list in the stand-in) and gives it back.</summary>
        public HncParameterSet LoadRecentFuncList(HncParameterSet set)
        {
            set.SetItemArray((long)HclEngineWrapper.PsetItem.PS_FUNCLIST, new HncParameterArray());
            return set;
        }

        public void InitSelection() { }
        public bool IsRangeSelected() { return true; }
        public bool IsObjectSelected(int type, bool p1) { return false; }
        public bool IsPivotTableSelected() { return false; }
        public bool IsSmartTableSelected() { return false; }
        public int GetSelectedObjectType() { return 0; }
        public bool IsInsertShapeMode() { return false; }
        public void GetSelectedObjectList(List<int> list) { }
        public void GetActiveCellScreenRect(ref int left, ref int top, ref int right, ref int bottom) { }
        /// <summary>The workbook's one pivot layout manager (no pivot table is selected in it).</summary>
        public CHclPivotLayoutMgrProxy GetPivotLayoutManager()
        {
            CHclPivotLayoutMgrProxy manager = GetValue<CHclPivotLayoutMgrProxy>("PivotLayoutManager");
            if (manager == null) SetValue("PivotLayoutManager", manager = new CHclPivotLayoutMgrProxy());
            return manager;
        }
        public void Dispose()
        {
            if (handle.IsAllocated) handle.Free();
        }
    }

    /// <summary>What the engine tells the UI about the state of the current document.</summary>
    public partial class UIHelper : NativeStore
    {
        public bool IsCheckedAction(int actionId) { return GetValue<bool>("CheckedAction[" + actionId + "]"); }

        /// <summary>Every control of the formula bar is usable and shown.</summary>
        public void GetEqBarControlsState(ref int state, ref int visible)
        {
            state = -1;
            visible = -1;
        }
    }

    /// <summary>Runs the engine's actions and records each one run (id and parameter set).</summary>
    public partial class HclActionManager
    {
        private static HclActionManager s_Instance;
        private readonly List<KeyValuePair<int, HncParameterSet>> actions = new List<KeyValuePair<int, HncParameterSet>>();
        private readonly HashSet<int> disabled = new HashSet<int>();

        public static HclActionManager GetInstance()
        {
            if (s_Instance == null) s_Instance = new HclActionManager();
            return s_Instance;
        }

        /// <summary>The actions run so far: id and the parameter set they were run with.</summary>
        public IList<KeyValuePair<int, HncParameterSet>> Actions { get { return actions; } }

        public void Record(int actionId, HncParameterSet set) { actions.Add(new KeyValuePair<int, HncParameterSet>(actionId, set)); }

        /// <summary>Every action is enabled unless the engine's state was set to disable it.</summary>
        public bool IsEnabledAction(HclMarker marker, int actionId) { return !disabled.Contains(actionId); }

        public void SetEnabledAction(int actionId, bool enabled)
        {
            if (enabled) disabled.Remove(actionId); else disabled.Add(actionId);
        }

        public bool ExecuteAction(HclMarker marker, int actionId) { return ExecuteAction(marker, actionId, null); }

        public bool ExecuteAction(HclMarker marker, int actionId, HncParameterSet set)
        {
            if (!IsEnabledAction(marker, actionId)) return false;
            Record(actionId, set);
            return true;
        }

        public HncAction CreateAction(HclMarker marker, int actionId) { return new HncAction(actionId, marker); }

        public bool HasParam(int actionId) { return false; }
    }

    public partial class HclEngineProxy
    {
        private static HclEngineProxy s_Instance;
        public static HclEngineProxy GetInstance() { return s_Instance ?? (s_Instance = new HclEngineProxy()); }
        /// <summary>The function-parameter dialog when it is open; the stand-in opens none.</summary>
        public HclFuncParamDlg GetFuncParamDlg() { return null; }
    }

    public partial class HclFuncParamDlg
    {
        public void UpdateDialog() { }
    }

    public static partial class HclUtilProxy
    {
        private static readonly NativeStore Store = new NativeStore();
        public static string GetOpenFilter() { return "All files|*.*"; }
        public static string GetOpenPdfFilter() { return "PDF|*.pdf"; }
        public static string GetSaveFilter() { return "Workbook (*.cell)|*.cell|PDF (*.pdf)|*.pdf"; }

        /// <summary>The file type of the n-th save filter, counted from 1.</summary>
        public static int GetSaveFileType(int index) { return index == 2 ? 1 : 0; }
        public static bool IsChangeActiveSheet() { return Store.GetValue<bool?>("ChangeActiveSheet") ?? true; }
        public static bool RelayKeyDownRangePicker(int key) { return false; }
        public static void ClearPickRange() { }
        public static void EndPickRange() { }
    }

    public partial class ActionHistoryUpdateInfo
    {
        public uint flag { get; set; }
        public int added { get; set; }
    }

    /// <summary>The engine's list of the actions done, with how often and how long each took.</summary>
    public partial class HclActionHistoryProxy : NativeStore
    {
        private static HclActionHistoryProxy s_Instance;
        private readonly List<int> history = new List<int>();

        public static HclActionHistoryProxy Instance { get { return s_Instance ?? (s_Instance = new HclActionHistoryProxy()); } }

        public void AddSite(IHclActionHistorySiteCli site) { SetValue("Site", site); }
        public void RemoveSite(IHclActionHistorySiteCli site) { if (GetValue<IHclActionHistorySiteCli>("Site") == site) SetValue("Site", null); }
        public void RemoveAllActions() { history.Clear(); }
        public void SetSortReverse(bool value) { SetValue("SortReverse", value); }
        public bool IsSortReverse() { return GetValue<bool>("SortReverse"); }
        public void SetSortType(int value) { SetValue("SortType", value); }
        public int GetSortType() { return GetValue<int>("SortType"); }
        public void Execute(int actionId, HclMarker marker) { HclActionManager.GetInstance().ExecuteAction(marker, actionId); }
        public void GetActionHistoryInfo(int actionId, ref int time, ref int count) { count = history.FindAll(a => a == actionId).Count; }

        /// <summary>A position in the list: 1 + index, zero at the end.</summary>
        public IntPtr EnumActionHistory() { return history.Count == 0 ? IntPtr.Zero : new IntPtr(1); }

        public int NextActionHistory(ref IntPtr position)
        {
            int index = position.ToInt32() - 1;
            position = index + 1 < history.Count ? new IntPtr(index + 2) : IntPtr.Zero;
            return history[index];
        }
    }

    public partial class ScrollInfo
    {
        public int nMin { get; set; }
        public int nMax { get; set; }
        public int nPage { get; set; }
        public int nPos { get; set; }
    }

    public partial class SheetTabItem
    {
        public enum ViewPos { Main = 0, Left = 1, BottomLeft = 2, BottomRight = 3 }
    }

    /// <summary>The pivot layout of a pivot table; the stand-in has no pivot table selected.</summary>
    public partial class CHclPivotLayoutMgrProxy : NativeStore, IDisposable
    {
        public void AddSite(IHclPivotLayoutSiteCli site) { SetValue("Site", site); }
        public void RemoveSite() { SetValue("Site", null); }
        public bool IsEnableWorkSpace() { return GetValue<bool>("WorkSpace"); }
        public void SetWorkSpace(bool value) { SetValue("WorkSpace", value); }
        public CHclPivotObjProxy GetSelectedPivotObj() { return null; }
        public void Start(int operation) { }
        public void End(bool commit) { }
        public void SetSrcPivotField(int area, int index, int p2, int p3) { }
        public void SetDstPivotField(int area, int index, int p2) { }
        public void Dispose() { }
    }

    public partial class CHclPivotObjProxy : IDisposable
    {
        public CHclPivotFieldListProxy GetPivotFieldList() { return new CHclPivotFieldListProxy(); }
        public void MatchedFieldInfo(ref int p0, ref int p1) { }
        public void Dispose() { }
    }

    public partial class CHclPivotFieldListProxy : NativeStore
    {
        public bool IsDelayedUpdateMode() { return GetValue<bool>("DelayedUpdateMode"); }
        public void SetDelayedUpdateMode(bool value) { SetValue("DelayedUpdateMode", value); }
        public void GetList(int area, ref List<int> ids, ref List<int> types, ref List<string> names) { }
    }

    public partial class HclDocument { }
}

namespace HclAppModule.Enum
{
    /// <summary>Item ids of the engine's text-to-columns parameter set.</summary>
    public enum SheetItemIdType
    {
        SHEET_ITEM_DATA_TYPE = 16385,
        SHEET_ITEM_DELIMITER_TYPE = 16386,
        SHEET_ITEM_DELIMITER_ETC = 16387,
        SHEET_ITEM_CONNTINE_DELIMITERS_AS_ONE = 16388,
        SHEET_ITEM_TEXT_BINDING_TYPE = 16389,
        SHEET_ITEM_TEXT_TO_COLUMNS_VARIABLE_ARRAY_SIZE = 16390,
        SHEET_ITEM_COLUMN_DATA_FORMAT = 16391,
        SHEET_ITEM_BREAKLINE_POS = 16392
    }

    /// <summary>Kinds of parameter-set values.</summary>
    public enum ArgType { String = 1, Int = 6 }

    /// <summary>What a cell scan reads.</summary>
    [System.Flags]
    public enum CellScanFlag { VALUE = 1 }
}

namespace HclAppModule
{
    /// <summary>
    /// The engine's document templates. The bundled ones are the files in the Templates folder beside the program: each
    /// subfolder a group, each file in it a template (groups and files in name order); the launcher lists the same
    /// templates, group after group. The downloaded ones are the files listed in the DOWNLOAD section of madang.ini in
    /// the contents folder of category HCELL_FORM (file name = thumbnail), kept in that folder. A template is named by
    /// its file name without extension; the stand-in's workbook files hold no author or description, so those are null.
    /// </summary>
    public partial class HclDocTempleteManagerProxy : IDisposable
    {
        private List<string[]> groups;
        private readonly List<string> launcherItems = new List<string>();
        private readonly List<KeyValuePair<string, string>> downloads = new List<KeyValuePair<string, string>>();

        /// <summary>The bundled groups' folders, each with its template files; read on first use.</summary>
        private List<string[]> Groups
        {
            get
            {
                if (groups != null) return groups;
                groups = new List<string[]>();
                string dir = System.IO.Path.Combine(Hnc.Controls.Manager.PathManager.ExeDir, "Templates");
                if (!System.IO.Directory.Exists(dir)) return groups;
                foreach (string group in Sorted(System.IO.Directory.GetDirectories(dir)))
                {
                    List<string> entries = new List<string> { group };
                    entries.AddRange(Sorted(System.IO.Directory.GetFiles(group)));
                    groups.Add(entries.ToArray());
                }
                return groups;
            }
        }

        private static string[] Sorted(string[] paths)
        {
            Array.Sort(paths, StringComparer.OrdinalIgnoreCase);
            return paths;
        }

        private static string NameOf(string path) { return path == null ? null : System.IO.Path.GetFileNameWithoutExtension(path); }

        private static T At<T>(IList<T> list, int index) { return index >= 0 && index < list.Count ? list[index] : default(T); }

        public int GetDocTempleteGroupCount() { return Groups.Count; }
        public string GetDocTempleteGroupName(int group) { string[] entries = At(Groups, group); return entries == null ? null : System.IO.Path.GetFileName(entries[0]); }
        public int GetDocTempleteItemCount(int group) { string[] entries = At(Groups, group); return entries == null ? 0 : entries.Length - 1; }
        public string GetDocTempleteItemName(int group, int item) { return NameOf(GetDocTempleteItemPath(group, item)); }
        public string GetDocTemplateItemAuthor(int group, int item) { return null; }
        public string GetDocTempleteItemDescription(int group, int item) { return null; }
        public string GetDocTempleteItemPath(int group, int item) { string[] entries = At(Groups, group); return entries == null || item < 0 ? null : At(entries, item + 1); }

        /// <summary>Reads the downloaded templates again from madang.ini; none when there is no such file.</summary>
        public void LoadDownloadTemplete()
        {
            downloads.Clear();
            string folder = Hnc.Office.Dlg.ContentsFolder.Get("HCELL_FORM");
            string ini = System.IO.Path.Combine(folder, "madang.ini");
            if (!System.IO.File.Exists(ini)) return;
            bool inSection = false;
            foreach (string line in System.IO.File.ReadAllLines(ini))
            {
                string text = line.Trim();
                int split = text.IndexOf('=');
                if (text.StartsWith("[")) inSection = string.Equals(text, "[DOWNLOAD]", StringComparison.OrdinalIgnoreCase);
                else if (inSection && split > 0)
                {
                    string thumbnail = text.Substring(split + 1).Trim();
                    downloads.Add(new KeyValuePair<string, string>(System.IO.Path.Combine(folder, text.Substring(0, split).Trim()),
                        thumbnail.Length == 0 ? null : System.IO.Path.Combine(folder, thumbnail)));
                }
            }
        }

        public int GetDownloadTempleteCount() { return downloads.Count; }
        public string GetDownloadTempleteItemName(int index) { return NameOf(GetDownloadTempleteItemPath(index)); }
        public string GetDownloadTempleteItemAuthor(int index) { return null; }
        public string GetDownloadTempleteItemDescription(int index) { return null; }
        public string GetDownloadTempleteItemPath(int index) { return At(downloads, index).Key; }
        public string GetDownloadTempleteItemLauncherImagePath(int index, int width, int height) { return At(downloads, index).Value; }

        /// <summary>The launcher's templates: the bundled ones, group after group.</summary>
        public void LoadLauncherTemplete()
        {
            launcherItems.Clear();
            foreach (string[] entries in Groups)
                for (int item = 1; item < entries.Length; item++) launcherItems.Add(entries[item]);
        }

        public int GetLauncherTempleteItemCount() { return launcherItems.Count; }
        public string GetLauncherTempleteItemName(int index) { return NameOf(At(launcherItems, index)); }
        public string GetLauncherTempleteItemDescription(int index) { return null; }
        public string GetLauncherTempleteItemPath(int index) { return At(launcherItems, index); }

        /// <summary>A bundled template has no picture.</summary>
        public string GetLauncherTempleteItemImagePath(int index, int width, int height) { return null; }

        public void Dispose() { }
    }

    /// <summary>Reads the text of a range of cells of one column; the stand-in's sheets are empty.</summary>
    public partial class CellScanManagerProxy : IDisposable
    {
        private readonly List<string> texts = new List<string>();

        public CellScanManagerProxy(HclDocProxy doc) { Doc = doc; }

        public HclDocProxy Doc { get; private set; }

        /// <summary>Scans rows first..last (0-based) of a column; gives how many cells it read, or -1 without a document.</summary>
        public int Scan(int firstRow, int lastRow, int column, int flag)
        {
            texts.Clear();
            if (Doc == null) return -1;
            for (int row = firstRow; row <= lastRow; row++) texts.Add(Doc.GetValue<string>("Cell[" + row + "," + column + "]"));
            return texts.Count;
        }

        public string GetScanText(int index) { return index >= 0 && index < texts.Count ? texts[index] : null; }

        public void Dispose() { texts.Clear(); }
    }
}

namespace HclAppModule
{
    public partial class HclDocProxy
    {
        /// <summary>What is selected in the sheet.</summary>
        public enum SelectedObject
        {
            NothingContext, MultiSelection, TextShape, RandomShape, EquationObject, CoordArea, ChartObject, WordArtObject
        }

        /// <summary>The form of the selected chart.</summary>
        public enum ChartForm
        {
            Barlevel = 1, BarStep, BarPolygon, BarRadar, Conicallevel, ConicalStep, ConicalPolygon, Conical3D, Pyramid,
            Line3D, LineRadar, Side3D, Pie, Donut, Dot, OleObject
        }
    }

    public partial class UIHelper
    {
        public bool IsCheckedSegmentEdtPoint(int actionId) { return GetValue<bool>("CheckedSegmentEdtPoint[" + actionId + "]"); }
        public int GetSelectionMode() { return GetValue<int>("SelectionMode"); }
        public bool ContainsShape() { return GetValue<bool>("Shape"); }
        public bool ContainsPicture() { return GetValue<bool>("Picture"); }
        public bool ContainsWordshop() { return GetValue<bool>("Wordshop"); }
        public bool IsAllConnection() { return GetValue<bool>("AllConnection"); }
    }
}
