// Stand-in for the maker's office dialog layer (Hnc.Office.Dlg, Hnc.Controls.Native.LauncherPanel): the cloud drive's
// file dialog and panels (on the drive stand-in, HncOfficeModule.NetfficeDrive), and the contents-download dialog and
// panel (no server: nothing is downloaded); the file-type list and the user's pick work as in the real dialogs. The
// drive's dialog and page make their views in code: a file-name box, the file-type combo, the password button (and
// the dialog's PDF-option button, the page's OK button).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;

namespace Hnc.Controls.Native
{
    /// <summary>A page of the launcher, made from its view file.</summary>
    public partial class LauncherPanel : IDisposable
    {
        private List<View> views;

        public LauncherPanel(Engine engine, string viewFile)
        {
            Engine = engine;
            ViewFile = viewFile;
        }

        public Engine Engine { get; private set; }
        public string ViewFile { get; private set; }

        public View Find(string id, bool descendant)
        {
            if (views == null) views = LoadViews();
            return ViewFileLoader.Find(views, id, descendant);
        }

        /// <summary>The panel's views, made when it is first shown or searched: those of its view file (a panel with none may make its own).</summary>
        protected virtual List<View> LoadViews() { return ViewFileLoader.Load(Engine, ViewFile); }

        /// <summary>The launcher shows the panel: it is initialised once, then loaded.</summary>
        public void Show()
        {
            if (views == null)
            {
                views = LoadViews();
                OninitPanel();
            }
            OnLoaded();
        }

        protected virtual void OninitPanel() { }
        protected virtual void OnLoaded() { }

        private object nativeImpl;

        /// <summary>The WPF element that shows the panel once it was shown, made on first use: its views' elements, one below another.</summary>
        internal System.Windows.FrameworkElement GetNativeImpl()
        {
            if (nativeImpl != null) return (System.Windows.FrameworkElement)nativeImpl;
            nativeImpl = View.NewColumn(views);
            return (System.Windows.FrameworkElement)nativeImpl;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}

namespace Hnc.Office.Dlg
{
    /// <summary>A downloaded content item.</summary>
    public partial class Item
    {
        public string category;
        public string filename;
        public string extention;
        public string thumbFileName;
    }

    /// <summary>Where downloaded contents are kept: a folder per category under the user's application data.</summary>
    internal static class ContentsFolder
    {
        public static string Get(string category)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hnc", "Contents", category ?? string.Empty);
        }
    }

    public partial class ContentsDownloadDlg : Dialog
    {
        public ContentsDownloadDlg(Engine engine) : base(engine, null) { }

        protected string GetManagingFolder(string category) { return ContentsFolder.Get(category); }

        /// <summary>Called with the items once they are downloaded; no server, so no download completes here.</summary>
        protected virtual void OnComplateDownload(IList<Item> items) { }
    }

    public partial class ContentsDownloadPanel : Hnc.Controls.Native.LauncherPanel
    {
        public ContentsDownloadPanel(Engine engine) : base(engine, null) { }

        protected string GetManagingFolder(string category) { return ContentsFolder.Get(category); }

        protected virtual void OnComplateDownload(IList<Item> items) { }
    }

    /// <summary>The drive path typed in a cloud-drive file dialog or panel.</summary>
    internal static class FileTypes
    {
        /// <summary>
        /// The drive path of the name typed, or null when none is: a drive path (the drive's address, a slash, the
        /// path) stays as typed, any other name is a path below the drive's address. A file name with no extension gets
        /// the picked type's (the first of its patterns: "*.xlsx;*.xlsm" gives ".xlsx"), or the default one when the
        /// type names none ("*.*").
        /// </summary>
        public static string DrivePath(string typed, string type, string defaultExt)
        {
            string path = (typed ?? string.Empty).Trim();
            if (path.Length == 0) return null;
            string url = HncOfficeModule.NetfficeDrive.Url;
            if (!path.StartsWith(url + "/", StringComparison.OrdinalIgnoreCase)) path = url + "/" + path.TrimStart('/');
            string ext = (type ?? string.Empty).Split(';')[0].Trim().Replace("*", string.Empty);
            if (ext.Length < 2) ext = defaultExt;
            if (path.Substring(path.LastIndexOf('/') + 1).IndexOf('.') < 0) path += ext;
            return path;
        }
    }

    /// <summary>The cloud drive's open/save page of the launcher.</summary>
    public partial class CommonNetfficePanel : Hnc.Controls.Native.LauncherPanel
    {
        public enum NetfficeType { Open, Save }

        protected NetfficeType netfficeType;
        protected int defaultFileTypeIndex;
        protected string defaultOpenExt;
        protected Button passwordButton;
        private readonly Edit fileNameEdit;
        /// <summary>The file types; its selected index is the type picked (a user's pick sets it).</summary>
        private readonly Combo fileTypeCombo;
        private readonly Button okButton;

        public CommonNetfficePanel(Engine engine, NetfficeType type)
            : base(engine, null)
        {
            netfficeType = type;
            fileNameEdit = new Edit(engine) { Id = "IDC_FileName" };
            fileTypeCombo = new Combo(engine) { Id = "IDC_FileType", SelectedIndex = 0 };
            passwordButton = new Button(engine) { Id = "IDC_Password", Caption = "Password" };
            okButton = new Button(engine) { Id = "IDC_Ok", Caption = "OK" };
            passwordButton.Commanding += delegate { OnPasswordButton(); };
            okButton.Commanding += delegate { OkTyped(); };
        }

        /// <summary>The page's views: the file-name box, the file types (GetFileTypeList's names), the password and OK buttons.</summary>
        protected override List<View> LoadViews()
        {
            string[] list = GetFileTypeList();
            for (int i = 0; i + 1 < list.Length; i += 2) fileTypeCombo.AddItem(new Data(list[i]));
            return new List<View> { fileNameEdit, fileTypeCombo, passwordButton, okButton };
        }

        /// <summary>The OK button: the page opens or saves the drive path typed (see FileTypes.DrivePath), when one is.</summary>
        private void OkTyped()
        {
            string[] list = GetFileTypeList();
            int index = GetFileTypeComboSelectedIndex() * 2 + 1;
            string path = FileTypes.DrivePath(fileNameEdit.Text, index >= 1 && index < list.Length ? list[index] : null, defaultOpenExt);
            if (path != null) Ok(path);
        }

        protected override void OninitPanel() { OnInit(); }

        public virtual void OnInit() { }
        public virtual string[] GetFileTypeList() { return new string[0]; }
        public virtual void OnOk_Open(string filePath) { }
        public virtual void OnOk_Save(string filePath) { }
        public virtual void OnPasswordButton() { }

        public void SetFileTypeComboSelectedIndex(int index) { fileTypeCombo.SelectedIndex = index; }
        public int GetFileTypeComboSelectedIndex() { return fileTypeCombo.SelectedIndex; }

        /// <summary>The user picks a file on the drive: the panel opens or saves it.</summary>
        public void Ok(string filePath)
        {
            if (netfficeType == NetfficeType.Open) OnOk_Open(filePath);
            else OnOk_Save(filePath);
        }
    }

    /// <summary>The cloud drive's open/save dialog.</summary>
    public partial class CommonNetfficeFileDlg : Dialog
    {
        public enum NetfficeDlgType { OpenFileDlg, SaveFileDlg }

        protected readonly Engine engine;
        protected NetfficeDlgType netfficeType;
        protected int defaultFileTypeIndex;
        protected Button passwordButton;
        protected Button saveOptionButton;
        private readonly Edit fileNameEdit;
        /// <summary>The file types' names, as AddFilter gives them; its selected index is the type picked.</summary>
        private readonly Combo fileTypeCombo;
        /// <summary>The file types' extensions, in the combo's order.</summary>
        private readonly List<string> extensions = new List<string>();

        public CommonNetfficeFileDlg(Engine engine, NetfficeDlgType type)
            : base(engine, null)
        {
            this.engine = engine;
            netfficeType = type;
            fileNameEdit = new Edit(engine) { Id = "IDC_FileName" };
            fileTypeCombo = new Combo(engine) { Id = "IDC_FileType", SelectedIndex = 0 };
            passwordButton = new Button(engine) { Id = "IDC_Password", Caption = "Password", Visibility = AttrType.Visibility.Collapsed };
            saveOptionButton = new Button(engine) { Id = "IDC_SaveOption", Caption = "PDF options", Visibility = AttrType.Visibility.Collapsed };
            fileTypeCombo.Commanding += delegate { SetFileTypeComboSelectedIndex(fileTypeCombo.SelectedIndex); };
            passwordButton.Commanding += delegate { OnPasswordButton(); };
            saveOptionButton.Commanding += delegate { OnSaveOptionButton(); };
        }

        /// <summary>The dialog's views: the file-name box, the file types, the password and PDF-option buttons.</summary>
        protected override List<View> LoadViews() { return new List<View> { fileNameEdit, fileTypeCombo, passwordButton, saveOptionButton }; }

        /// <summary>OK: PathName is the drive path typed (see FileTypes.DrivePath), with the picked type's or the default extension.</summary>
        protected override void OnOK()
        {
            int index = GetFileTypeComboSelectedIndex();
            PathName = FileTypes.DrivePath(fileNameEdit.Text, index >= 0 && index < extensions.Count ? extensions[index] : null, DefaultExt);
            base.OnOK();
        }

        /// <summary>The path the user picked, once the dialog closed with OK.</summary>
        public string PathName { get; set; }
        public string DefaultFileName { get; private set; }
        public string DefaultExt { get; private set; }

        /// <summary>The default name, which the file-name box starts at.</summary>
        public void SetDefaultFileName(string name)
        {
            DefaultFileName = name;
            fileNameEdit.Text = name;
        }

        public void SetDefaultExt(string ext) { DefaultExt = ext; }
        public string GetPathName() { return PathName; }
        public int GetFileTypeIndex() { return GetFileTypeComboSelectedIndex(); }

        protected override void OnInitDialog() { OnInit(); }

        public virtual void OnInit() { }
        public virtual void OnSelectionChangedFileTypeCombo(object sender, EventArgs e) { }
        public virtual void OnChangedFileTypeComboIndex() { }
        public virtual void OnPasswordButton() { }
        public virtual void OnSaveOptionButton() { }

        /// <summary>Adds file types given as "name|extensions|name|extensions...": their names to the combo, their extensions to the list.</summary>
        public void AddFilter(string filter)
        {
            if (string.IsNullOrEmpty(filter)) return;
            string[] list = filter.TrimEnd('|').Split('|');
            for (int i = 0; i + 1 < list.Length; i += 2)
            {
                fileTypeCombo.AddItem(new Data(list[i]));
                extensions.Add(list[i + 1]);
            }
        }

        public string[] GetSupportedExtList() { return extensions.ToArray(); }

        public void SetFileTypeComboSelectedIndex(int index)
        {
            fileTypeCombo.SelectedIndex = index;
            OnSelectionChangedFileTypeCombo(this, EventArgs.Empty);
        }

        public int GetFileTypeComboSelectedIndex() { return fileTypeCombo.SelectedIndex; }
    }
}
