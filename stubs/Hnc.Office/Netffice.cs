// Stand-in for the maker's office dialog layer (Hnc.Office.Dlg, Hnc.Controls.Native.LauncherPanel): the cloud drive's
// file dialog and panels (on the drive stand-in, HncOfficeModule.NetfficeDrive), and the contents-download dialog and
// panel (no server: nothing is downloaded); the file-type list and the user's pick work as in the real dialogs.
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
            if (views == null) views = ViewFileLoader.Load(Engine, ViewFile);
            return ViewFileLoader.Find(views, id, descendant);
        }

        /// <summary>The launcher shows the panel: it is initialised once, then loaded.</summary>
        public void Show()
        {
            if (views == null)
            {
                views = ViewFileLoader.Load(Engine, ViewFile);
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

    /// <summary>The file-type list of a cloud-drive file dialog or panel, as "name|ext" pairs.</summary>
    internal static class FileTypes
    {
        public static string[] Extensions(string[] list)
        {
            List<string> exts = new List<string>();
            for (int i = 1; i < list.Length; i += 2) exts.Add(list[i]);
            return exts.ToArray();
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
        private int fileTypeIndex;

        public CommonNetfficePanel(Engine engine, NetfficeType type)
            : base(engine, null)
        {
            netfficeType = type;
            passwordButton = new Button(engine) { Id = "IDC_Password" };
            passwordButton.Commanding += delegate { OnPasswordButton(); };
        }

        protected override void OninitPanel() { OnInit(); }

        public virtual void OnInit() { }
        public virtual string[] GetFileTypeList() { return new string[0]; }
        public virtual void OnOk_Open(string filePath) { }
        public virtual void OnOk_Save(string filePath) { }
        public virtual void OnPasswordButton() { }

        public void SetFileTypeComboSelectedIndex(int index) { fileTypeIndex = index; }
        public int GetFileTypeComboSelectedIndex() { return fileTypeIndex; }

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
        private readonly List<string> filters = new List<string>();
        private int fileTypeIndex;

        public CommonNetfficeFileDlg(Engine engine, NetfficeDlgType type)
            : base(engine, null)
        {
            this.engine = engine;
            netfficeType = type;
            passwordButton = new Button(engine) { Id = "IDC_Password", Visibility = AttrType.Visibility.Collapsed };
            saveOptionButton = new Button(engine) { Id = "IDC_SaveOption", Visibility = AttrType.Visibility.Collapsed };
            passwordButton.Commanding += delegate { OnPasswordButton(); };
            saveOptionButton.Commanding += delegate { OnSaveOptionButton(); };
        }

        /// <summary>The path the user picked, once the dialog closed with OK.</summary>
        public string PathName { get; set; }
        public string DefaultFileName { get; private set; }
        public string DefaultExt { get; private set; }

        public void SetDefaultFileName(string name) { DefaultFileName = name; }
        public void SetDefaultExt(string ext) { DefaultExt = ext; }
        public string GetPathName() { return PathName; }
        public int GetFileTypeIndex() { return fileTypeIndex; }

        protected override void OnInitDialog() { OnInit(); }

        public virtual void OnInit() { }
        public virtual void OnSelectionChangedFileTypeCombo(object sender, EventArgs e) { }
        public virtual void OnChangedFileTypeComboIndex() { }
        public virtual void OnPasswordButton() { }
        public virtual void OnSaveOptionButton() { }

        /// <summary>Adds file types given as "name|extensions|name|extensions...".</summary>
        public void AddFilter(string filter)
        {
            if (!string.IsNullOrEmpty(filter)) filters.AddRange(filter.TrimEnd('|').Split('|'));
        }

        public string[] GetSupportedExtList() { return FileTypes.Extensions(filters.ToArray()); }

        public void SetFileTypeComboSelectedIndex(int index)
        {
            fileTypeIndex = index;
            OnSelectionChangedFileTypeCombo(this, EventArgs.Empty);
        }

        public int GetFileTypeComboSelectedIndex() { return fileTypeIndex; }
    }
}
