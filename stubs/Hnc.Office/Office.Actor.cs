// Stand-in for the maker's office layer (Hnc.Office.*, Hnc.Util): paths, colour sets, fonts, the dictionary control
// and the office dialogs that ribbon commands open (help, feedback, symbols, cloud-drive sign-in, settings). The
// dialogs are the framework's (Hnc.Controls.Dialog); the symbol dialog lists symbols to pick; the sign-in page signs in
// to the drive stand-in (HncOfficeModule.NetfficeDrive) when its user presses OK.
using System;
using Hnc.Controls;
using HncParameterSetModule;

namespace Hnc.Util
{
    public static partial class PathUtil
    {
        public static bool IsWebPath(string path) { return Hnc.Office.Util.PathUtil.IsWebPath(path); }

        public static bool Remove(string path)
        {
            if (!System.IO.File.Exists(path)) return false;
            System.IO.File.Delete(path);
            return true;
        }
    }
}

namespace Hnc.Office.Util
{
    public static partial class PathUtil
    {
        public static bool IsWebPath(string path)
        {
            return path != null && (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A file name in the temporary folder that no file has, with the extension.</summary>
        public static string GetTempGuidFileName(string extension)
        {
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension);
        }

        /// <summary>"a.cell" becomes "a (2).cell", "a (3).cell" ... the first that no file has.</summary>
        public static string AddNumDuplicatedName(string path)
        {
            string dir = System.IO.Path.GetDirectoryName(path), name = System.IO.Path.GetFileNameWithoutExtension(path), ext = System.IO.Path.GetExtension(path);
            string candidate = path;
            for (int i = 2; System.IO.File.Exists(candidate); i++)
                candidate = System.IO.Path.Combine(dir, name + " (" + i + ")" + ext);
            return candidate;
        }

        /// <summary>Whether the cloud drive holds the file (only while signed in).</summary>
        public static bool NetfficeFileExist(string webPath, HncOfficeModule.NetfficeUtilProxy proxy)
        {
            return proxy.IsSessionValid() == 1 && System.IO.File.Exists(HncOfficeModule.NetfficeDrive.LocalFile(webPath));
        }
    }

    public static partial class ParameterSetUtil
    {
        /// <summary>The colour item (0x4001) of a colour set (0x8001).</summary>
        public static HncParameterSet ToColorParameterSet(Hnc.Controls.Widgets.ColorInfo color)
        {
            if (color == null) return null;
            HncParameterSet set = new HncParameterSet(0x8001);
            set.SetUInt(0x4001, color.Argb);
            return set;
        }
    }

    public partial class FontInfo
    {
        public FontInfo(string name, int fontType, int languageIndex) { Name = name; FontType = fontType; LanguageIndex = languageIndex; }
        public string Name { get; private set; }
        public int FontType { get; private set; }
        public int LanguageIndex { get; private set; }
    }

    public static partial class ImageFilterUtil
    {
        public static string GetLoadedImageFilter(Hnc.Controls.Manager.StringManager strings) { return "Images|*.bmp;*.png;*.jpg;*.jpeg;*.gif;*.tif;*.wmf;*.emf"; }
    }

    public static partial class OfficeUtil
    {
        /// <summary>Help, the home page, online services and the bug board open web pages: not here.</summary>
        public static void DoHelp(Engine engine) { }
        public static void DoHomepage(Engine engine) { }
        public static void DoOnline(Engine engine) { }
        public static void DoBugBoard(Engine engine, string product) { }
        /// <summary>Starts another office program with a new document of the type: none is installed here.</summary>
        public static bool OpenOfficeFile(Engine engine, string docType, int appType, bool readOnly) { return false; }
    }
}

namespace Hnc.Office.Controls.Manager
{
    public partial class FontData
    {
        public string Caption { get; set; }
        public int FontType { get; set; }
    }
}

namespace Hnc.Office.Controls
{
    public partial class FontListInfoManager
    {
        public int LanguageIndex { get; set; }
        public bool IsThemeOrUserCategory(string category) { return category == "Theme" || category == "User"; }
    }
}

namespace Hnc.Office.Controls.Widgets
{
    public partial class FontNameCombo
    {
        public Manager.FontData SelectedItem { get; set; }
        public object BindTag { get; set; }
    }

    /// <summary>
    /// The dictionary's result view: a read-only rich text box showing its document, made on first use. A double click on
    /// it sets WordBreak to the word under the pointer (empty when there is none) and raises DoubleClicked.
    /// </summary>
    public partial class DicCtrl
    {
        private Delegate doubleClicked;
        private object document;
        public string WordBreak { get; set; }

        public System.Windows.Documents.FlowDocument Document
        {
            get { return (System.Windows.Documents.FlowDocument)(document ?? (document = new System.Windows.Documents.FlowDocument())); }
            set
            {
                document = value;
                if (HasNativeImpl) ((System.Windows.Controls.RichTextBox)GetNativeImpl()).Document = Document;
            }
        }

        private object NewNative()
        {
            System.Windows.Controls.RichTextBox box = new System.Windows.Controls.RichTextBox(Document) { IsReadOnly = true };
            box.MouseDoubleClick += Box_MouseDoubleClick;
            return box;
        }

        private void Box_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.RichTextBox box = (System.Windows.Controls.RichTextBox)sender;
            System.Windows.Documents.TextPointer at = box.GetPositionFromPoint(e.GetPosition(box), false);
            string before = at == null ? string.Empty : at.GetTextInRun(System.Windows.Documents.LogicalDirection.Backward);
            string after = at == null ? string.Empty : at.GetTextInRun(System.Windows.Documents.LogicalDirection.Forward);
            int start = before.Length, end = 0;
            while (start > 0 && char.IsLetterOrDigit(before[start - 1])) start--;
            while (end < after.Length && char.IsLetterOrDigit(after[end])) end++;
            WordBreak = before.Substring(start) + after.Substring(0, end);
            if (doubleClicked != null) ((System.Windows.Input.MouseButtonEventHandler)doubleClicked)(this, e);
        }

        /// <summary>The size of its element as laid out.</summary>
        public System.Windows.Size RenderSize { get { return GetNativeImpl().RenderSize; } }
        public bool Copied { get; private set; }
        public void Copy() { Copied = true; }
        public void ScrollToHome() { }
        public event System.Windows.Input.MouseButtonEventHandler DoubleClicked { add { doubleClicked = Delegate.Combine(doubleClicked, value); } remove { doubleClicked = Delegate.Remove(doubleClicked, value); } }
        /// <summary>Registers a handler of the double click once, however often it is given.</summary>
        public void AddMouseButtonEvent(System.Windows.Input.MouseButtonEventHandler handler) { doubleClicked = Delegate.Combine(Delegate.Remove(doubleClicked, handler), handler); }
    }
}

namespace Hnc.Office.Dlg
{
    /// <summary>The cloud drive's sign-in page: its user's OK signs in.</summary>
    public partial class NetfficeLoginWebViewDlg : Hnc.Controls.Dialog
    {
        public NetfficeLoginWebViewDlg(Engine engine) : base(engine, null) { }

        protected override void OnOK()
        {
            HncOfficeModule.NetfficeDrive.SignedIn = true;
            base.OnOK();
        }
    }

    public partial class WebQnADlg : Hnc.Controls.Dialog
    {
        public WebQnADlg(Engine engine) : base(engine, null) { }
    }

    public partial class UserFeedbackDlg : Hnc.Controls.Dialog
    {
        public UserFeedbackDlg(Engine engine) : base(engine, null) { }
        public HncParameterSet Set { get; set; }
    }

    /// <summary>
    /// The symbol dialog: a list of the characters of a few Unicode symbol blocks; OK with one picked puts it in Set
    /// item 0 and first in the recent symbols.
    /// </summary>
    public partial class InsertSymbolDlg : Hnc.Controls.Dialog
    {
        /// <summary>The blocks listed, by first and last code point: arrows, mathematical operators, geometric shapes, miscellaneous symbols.</summary>
        private static readonly int[,] Blocks = { { 0x2190, 0x21FF }, { 0x2200, 0x22FF }, { 0x25A0, 0x25FF }, { 0x2600, 0x26FF } };
        private readonly Hnc.Controls.Widgets.List symbolList;

        public InsertSymbolDlg(Engine engine) : base(engine, null) { symbolList = new Hnc.Controls.Widgets.List(engine) { Id = "IDC_SymbolList" }; }
        public HncParameterSet Set { get; set; }

        /// <summary>The dialog's views: the list of the blocks' characters.</summary>
        protected override System.Collections.Generic.List<Hnc.Controls.Views.View> LoadViews()
        {
            for (int block = 0; block < Blocks.GetLength(0); block++)
                for (int code = Blocks[block, 0]; code <= Blocks[block, 1]; code++) symbolList.AddItem(new Data(char.ConvertFromUtf32(code)));
            return new System.Collections.Generic.List<Hnc.Controls.Views.View> { symbolList };
        }

        protected override void OnOK()
        {
            Data picked = symbolList.SelectedItem;
            if (picked != null)
            {
                Set.SetString(0, picked.Caption);
                Engine.RecentManager.AddRecentSymbol(Engine.PathManager.AppName, new System.Collections.Generic.List<string> { picked.Caption });
            }
            base.OnOK();
        }
    }
}

namespace Hnc.Frame.Dlg
{
    /// <summary>The program's settings dialog.</summary>
    public partial class UserConfigDlg : Hnc.Controls.Dialog
    {
        public UserConfigDlg(Engine engine, FrameEngine frameEngine) : base(engine, null) { }
    }
}

namespace HncOfficeModule
{
    /// <summary>The cloud drive's session, one for every proxy; the drive answers from its address (NetfficeDrive).</summary>
    public partial class NetfficeUtilProxy
    {
        public int IsSessionValid() { return NetfficeDrive.SignedIn ? 1 : 0; }
        /// <summary>Whether the project holds the file ("/folder/name", as it follows the project in a drive path).</summary>
        public int FileExists(string project, string file) { return System.IO.File.Exists(NetfficeDrive.LocalFile(NetfficeDrive.Url + "/" + project + file)) ? 1 : 0; }
        public string GetNetfficeDriveOriginUrl() { return new Uri(NetfficeDrive.Url).GetLeftPart(UriPartial.Authority); }
        public string GetAlias() { return new Uri(NetfficeDrive.Url).Host; }
        public NetfficeDriveItem GetNetfficeDriveRootItem() { return new NetfficeDriveItem(); }
        public void NetfficeLogout() { NetfficeDrive.SignedIn = false; }
    }

    /// <summary>The drive's root.</summary>
    public partial class NetfficeDriveItem
    {
        public string GetUrlPath() { return NetfficeDrive.Url; }
    }

    public static partial class DrawUtil
    {
        /// <summary>Whether security lets the file's kind be inserted: no policy is installed here, so every kind may.</summary>
        public static bool IsImageFilterEnabled(string path) { return true; }
    }
}
