// Stand-in for the maker's UI framework (Hnc.Controls): the control engine and the framework that hold the managers,
// the container and attribute types, and the message box (a WPF message box while the program's WPF application runs).
// Written from the program's calls.
using System;
using System.Collections.Generic;
using Hnc.Controls.Manager;

namespace Hnc.Controls
{
    /// <summary>Where a view is placed; the context menu of a container type has its name as id.</summary>
    public enum ContainerType
    {
        Ignore, Ranges, vscrollTileGrid, TabPane, TabPaneMenu, HorizontalToolBarItem, VerticalToolBarItem, Menu, Dialog,
        MenuButton, MenuItem, Toolbar, Tile, BigButton, Statusbar, MessageBox
    }

    public delegate void BoolEventHandler(object sender, bool value);
    public delegate void StringEventHandler(object sender, string value);

    /// <summary>What an actor is run with: the engine and the widget (or other object) that asked for it.</summary>
    public partial class RunEventArgs : EventArgs
    {
        public RunEventArgs(Engine engine, object sender) { Engine = engine; Sender = sender as Widgets.Widget; }
        public Engine Engine { get; private set; }
        public Widgets.Widget Sender { get; private set; }
    }

    /// <summary>The control engine: it owns every manager of the framework.</summary>
    public partial class Engine
    {
        public Engine()
        {
            PathManager = new PathManager();
            StringManager = new StringManager(this);
            ImageManager = new ImageManager(this);
            SkinManager = new SkinManager();
            RecentManager = new RecentManager();
            IniManager = RecentManager.IniManager;
            CommandSource = null;
            ActorManager = new ActorManager(this);
            UpdaterManager = new UpdaterManager(this);
            ContextMenuManager = new ContextMenuManager(this);
            DlgManager = new DlgManager();
            Framework = CreateFramework();
        }

        public Engine(bool disableFramwork, bool disableDataModel) : this()
        {
            if (disableFramwork) Framework = null;
        }

        protected virtual Framework CreateFramework() { return new Framework(this); }

        /// <summary>
        /// Names the product; the string table and the settings are found from these names. The settings store is
        /// the user's (application data, Hnc/User/product/version/Settings.xml), read now and written on each change.
        /// </summary>
        public virtual bool Init(string productName, string versionName, string appName, string uxXmlName, string skinName,
            string cultureName, string helpMainUrl, object site)
        {
            PathManager.Init(productName, versionName, appName, cultureName);
            IniManager.FilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hnc", "User",
                productName, versionName, "Settings.xml");
            IniManager.Load();
            return true;
        }

        public PathManager PathManager { get; set; }
        public StringManager StringManager { get; set; }
        public ImageManager ImageManager { get; set; }
        public SkinManager SkinManager { get; set; }
        public RecentManager RecentManager
        {
            get { return recentManager; }
            set
            {
                // A replacement recent manager keeps the settings store of the one it replaces.
                if (recentManager != null && value != null) value.IniManager = recentManager.IniManager;
                if (value != null) value.PathManager = PathManager;
                recentManager = value;
            }
        }
        private RecentManager recentManager;
        public IniManager IniManager { get; set; }
        public ActorManager ActorManager { get; set; }
        public UpdaterManager UpdaterManager { get; set; }
        public ContextMenuManager ContextMenuManager { get; set; }
        public DlgManager DlgManager { get; set; }
        public Framework Framework { get; set; }
        public IFrameSite FrameSite { get; set; }
        /// <summary>The frame engine that the engine serves, when there is one.</summary>
        internal Hnc.Frame.FrameEngine FrameEngine { get { return FrameSite as Hnc.Frame.FrameEngine; } }
        public object CommandSource { get; set; }
    }

    /// <summary>What the frame engine tells the control engine about its windows.</summary>
    public interface IFrameSite
    {
        Hnc.Controls.Views.FrameWindow CurrentFrame { get; }
        IntPtr GetSystemDialogHandle(Hnc.Controls.Views.FrameWindow frame);
        void AllowDrop(bool allow);
        bool IsRtlLayout { get; }
        bool UseOtherAppRecentFileList { get; }
        void EnableNativeViews(bool enable);
        void UpdateWorkspace(string id);
        void WindowAlignCascade();
        void WindowAlignTile(int vertical);
        void WindowMinimizeAll();
    }

    public enum MessageType { OK = 0, OKCANCEL = 1, YESNOCANCEL = 3, YESNO = 4 }

    /// <summary>The framework: options, messages and the update of every widget.</summary>
    public partial class Framework
    {
        private readonly Dictionary<string, bool> options = new Dictionary<string, bool>();
        private Action hideSplash, restoreSplash;

        public Framework(Engine engine) { Engine = engine; }

        public Engine Engine { get; private set; }

        /// <summary>
        /// What a question is answered with (HDialogResult) where no WPF application runs (the tests, under Mono): No
        /// unless a test sets another answer. A message with only an OK button is answered OK.
        /// </summary>
        public int MessageAnswer { get; set; } = (int)HDialogResult.No;
        public List<string> Messages { get; } = new List<string>();

        public bool IsOption(string name)
        {
            bool value;
            return options.TryGetValue(name, out value) && value;
        }

        public void SetOption(string name, bool value) { options[name] = value; }

        /// <summary>Runs every command's updater on the widgets bound to it.</summary>
        public virtual void Update(int flag = -1)
        {
            Engine.UpdaterManager.UpdateAll(flag);
        }

        public void HideToolTip() { }

        /// <summary>A named colour of the skin; an unknown name is black.</summary>
        public System.Windows.Media.Color GetColor(string name)
        {
            object value = Engine.SkinManager.Dic.Contains(name) ? Engine.SkinManager.Dic[name] : null;
            return value is System.Windows.Media.Color ? (System.Windows.Media.Color)value : System.Windows.Media.Colors.Black;
        }

        /// <summary>Opens the context menu of a container type at the mouse.</summary>
        public void PopupMenu(int containerType) { Engine.ContextMenuManager.Open(containerType, 0, 0); }

        /// <summary>Shows a warning; type is a MessageType (buttons). Answers as the user does.</summary>
        public int WarningMessage(string message, string caption = null, int type = (int)MessageType.OK)
        {
            return ShowMessage(message, caption, type, MessageBox.IconStyle.Warning);
        }

        /// <summary>
        /// Records the message. While the program's WPF application runs, a WPF message box shows it with the caption
        /// (the application's title when none is given), the type's buttons and the icon, and the button the user
        /// presses is the answer (HDialogResult); where none runs, OK answers a message with only an OK button and
        /// MessageAnswer any other.
        /// </summary>
        internal int ShowMessage(string message, string caption, int type, MessageBox.IconStyle icon)
        {
            Messages.Add(message);
            if (Dialog.WindowRunning())
                return ShowMessageBox(message, string.IsNullOrEmpty(caption) ? Engine.StringManager.GetString("IDS_AppTitle") : caption, type, icon);
            return type == (int)MessageType.OK ? (int)HDialogResult.OK : MessageAnswer;
        }

        /// <summary>The WPF message box: its buttons and answers have the numbers of MessageType and HDialogResult.</summary>
        private static int ShowMessageBox(string message, string caption, int type, MessageBox.IconStyle icon)
        {
            System.Windows.MessageBoxImage[] images = { System.Windows.MessageBoxImage.None, System.Windows.MessageBoxImage.Error,
                System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxImage.Information, System.Windows.MessageBoxImage.Question };
            return (int)System.Windows.MessageBox.Show(message, caption, (System.Windows.MessageBoxButton)type, images[(int)icon]);
        }

        public int InfoMessage(string message, string caption = "", int type = (int)MessageType.OK, object owner = null,
            int defaultResult = 0, string helpId = null)
        {
            return ShowMessage(message, caption, type, MessageBox.IconStyle.Information);
        }

        public int WarningMessageUsingKey(string messageKey, string captionKey, int defaultResult = 0)
        {
            return WarningMessage(Engine.StringManager.GetString(messageKey), Engine.StringManager.GetString(captionKey),
                (int)MessageType.YESNO);
        }

        public int WarningMessageUsingKey(string messageKey, string captionKey, MessageType type)
        {
            return WarningMessage(Engine.StringManager.GetString(messageKey), Engine.StringManager.GetString(captionKey), (int)type);
        }

        public int ErrorMessageUsingKey(string messageKey, string captionKey = null, int defaultResult = 0)
        {
            return ShowMessage(Engine.StringManager.GetString(messageKey), captionKey == null ? null : Engine.StringManager.GetString(captionKey),
                (int)MessageType.OK, MessageBox.IconStyle.Error);
        }

        public bool SplashChanged { get; set; }

        public void SettingAppSplashDelegate(Action hide, Action restore) { hideSplash = hide; restoreSplash = restore; }

        public void RemoveAppSplashDelegate() { hideSplash = null; restoreSplash = null; }
    }

    public enum HDialogResult : uint { None = 0, OK = 1, Cancel = 2, Abort = 3, Retry = 4, Ignore = 5, Yes = 6, No = 7 }

    /// <summary>The framework's message box: the framework's message (Framework.ShowMessage) with the box's buttons and icon.</summary>
    public static class MessageBox
    {
        public enum ButtonStyle { OK, OKCancel, YesNo, YesNoCancel }
        public enum IconStyle { None, Error, Warning, Information, Question }
        public enum Result { None, Ok, Cancel, Yes, No }

        /// <summary>The message type of each button style.</summary>
        private static readonly MessageType[] Types = { MessageType.OK, MessageType.OKCANCEL, MessageType.YESNO, MessageType.YESNOCANCEL };

        /// <summary>Shows the message with the buttons and icon and answers with the button the user presses.</summary>
        public static Result Show(Engine engine, string message, string caption, ButtonStyle buttons, IconStyle icon,
            object owner = null, object checkText = null, int defaultButton = 0)
        {
            if (engine == null || engine.Framework == null) return Result.Ok;
            switch ((HDialogResult)engine.Framework.ShowMessage(message, caption, (int)Types[(int)buttons], icon))
            {
                case HDialogResult.Yes: return buttons == ButtonStyle.OKCancel ? Result.Ok : Result.Yes;
                case HDialogResult.OK: return Result.Ok;
                case HDialogResult.No: return Result.No;
                default: return Result.Cancel;
            }
        }
    }

    /// <summary>A named image of the framework; the stand-in keeps only its path.</summary>
    public partial class Image
    {
        public Image() { }
        public Image(string path) { Path = path; }
        public Image(Engine engine, System.Windows.Media.ImageSource source) { this.source = source; }
        private object source;
        public System.Windows.Media.ImageSource Source { get { return (System.Windows.Media.ImageSource)source; } }
        public string Path { get; set; }
        public static Image CreateNullImage() { return new Image(); }
    }

    /// <summary>An actor runs one command.</summary>
    public interface IActor : IDisposable
    {
        bool Run(RunEventArgs args);
    }
}

namespace Hnc.Controls
{
    /// <summary>The attribute types of views.</summary>
    public static partial class AttrType
    {
        /// <summary>None is the visibility a view has when none is set: it is shown.</summary>
        public enum Visibility
        {
            Visible, Hidden, Collapsed, Invisible = Hidden, None = Visible, Show = Visible, Enable = Visible, Hide = Hidden,
            Disable = Hidden, Gone = Collapsed, Visibility_Visible = Visible, Visibility_Collapse = Collapsed
        }
    }
}

namespace Hnc.Controls
{
    /// <summary>One item of a data source: a caption and an image.</summary>
    public partial class Data
    {
        public Data(string caption, Image image = null) { Caption = caption; Image = image; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public int DataSourceIndex { get; set; }
    }

    /// <summary>An item with a tool tip and a small label picture, as tiles show it.</summary>
    public partial class ToolTipData : Data
    {
        public string ToolTip { get; set; }
        public Image LabelImage { get; set; }
    }

    /// <summary>A named list of items that lists and galleries show.</summary>
    public partial class DataSource : IDisposable, IEnumerable<Data>
    {
        private readonly List<Data> items = new List<Data>();

        public DataSource(Engine engine) { Engine = engine; }

        public Engine Engine { get; private set; }
        public string Id { get; set; }
        public int Count { get { return items.Count; } }
        internal List<Data> Items { get { return items; } }

        public void Add(Data data)
        {
            data.DataSourceIndex = items.Count;
            items.Add(data);
        }

        public Data GetAt(int index) { return index >= 0 && index < items.Count ? items[index] : null; }

        public Image GetImage(int index) { Data data = GetAt(index); return data == null ? null : data.Image; }

        public void Dispose() { items.Clear(); }
    }
}

namespace Hnc.Controls
{
    /// <summary>Visual-tree helpers.</summary>
    public static partial class Util
    {
        public static T FindChild<T>(System.Windows.DependencyObject parent) where T : System.Windows.DependencyObject
        {
            if (parent == null) return null;
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                System.Windows.DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? FindChild<T>(child);
                if (found != null) return found;
            }
            return null;
        }
    }
}

namespace Hnc.Controls
{
    using System.Xml;

    /// <summary>A command: a name and an id, read from the command table.</summary>
    public partial class Command
    {
        public Command(string name, int id) { Name = name; Id = id; }

        public Command(XmlElement node)
            : this(node.GetAttribute("name"), ParseInt(node.GetAttribute("id")))
        {
        }

        public string Name { get; private set; }
        public int Id { get; private set; }

        public static int ParseInt(string text)
        {
            int value;
            if (string.IsNullOrEmpty(text)) return 0;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(text.Substring(2), System.Globalization.NumberStyles.HexNumber);
            return int.TryParse(text, out value) ? value : 0;
        }
    }

}
