// Stand-in for the maker's UI framework (Hnc.Frame): the frame engine, its commands, data sources and frames, and
// the UX loader that builds widgets from XML through registered loaders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;

namespace Hnc.Frame
{
    /// <summary>
    /// Keeps the commands by name and by id, and the keys bound to them in each short-cut mode; they are read from
    /// Commands.xml beside the program.
    /// </summary>
    public partial class CommandManager
    {
        private readonly FrameEngine frameEngine;
        private readonly Dictionary<string, Command> byName = new Dictionary<string, Command>();
        private readonly Dictionary<int, Command> byId = new Dictionary<int, Command>();
        private readonly List<Tuple<ShortCutMode, string, Command>> keys = new List<Tuple<ShortCutMode, string, Command>>();

        public CommandManager(FrameEngine frameEngine) { this.frameEngine = frameEngine; }

        public string TablePath { get { return Path.Combine(Hnc.Controls.Manager.PathManager.ExeDir, "Commands.xml"); } }

        public void InitInternal()
        {
            byName.Clear();
            byId.Clear();
            keys.Clear();
            if (!File.Exists(TablePath)) return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(TablePath);
            foreach (XmlElement node in doc.DocumentElement.SelectNodes("Command"))
            {
                Command command = frameEngine.CreateCommand(node);
                Add(command);
                if (node.GetAttribute("id") == "0") byId[0] = command;   // a number the code runs may be 0
                if (node.HasAttribute("key")) keys.Add(Tuple.Create(ShortCutMode.EDIT_VIEW, node.GetAttribute("key"), command));
                if (node.HasAttribute("previewKey")) keys.Add(Tuple.Create(ShortCutMode.PREVIEW, node.GetAttribute("previewKey"), command));
            }
        }

        public void Add(Command command)
        {
            byName[command.Name] = command;
            if (command.Id != 0) byId[command.Id] = command;
        }

        public IEnumerable<Command> Commands { get { return byName.Values; } }

        public Command GetCommand(string name)
        {
            Command command;
            return name != null && byName.TryGetValue(name, out command) ? command : null;
        }

        public Command GetCommand(int id)
        {
            Command command;
            return byId.TryGetValue(id, out command) ? command : null;
        }

        /// <summary>The command bound to the key pressed in the mode (its key written as a WPF key gesture, "Ctrl+S"), or null.</summary>
        public Command GetCommand(ShortCutMode mode, System.Windows.Input.KeyEventArgs e)
        {
            System.Windows.Input.KeyGestureConverter converter = new System.Windows.Input.KeyGestureConverter();
            foreach (Tuple<ShortCutMode, string, Command> key in keys)
                if (key.Item1 == mode && ((System.Windows.Input.KeyGesture)converter.ConvertFromInvariantString(key.Item2)).Matches(null, e)) return key.Item3;
            return null;
        }
    }

    /// <summary>Data sources by id, read from DataSources.xml beside the program.</summary>
    public partial class DataSourceManager
    {
        private readonly FrameEngine frameEngine;
        private readonly Dictionary<string, DataSource> sources = new Dictionary<string, DataSource>();

        public DataSourceManager(FrameEngine frameEngine) { this.frameEngine = frameEngine; }

        public void InitInternal()
        {
            sources.Clear();
            string path = Path.Combine(Hnc.Controls.Manager.PathManager.ExeDir, "DataSources.xml");
            if (!File.Exists(path)) return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            foreach (XmlElement node in doc.DocumentElement.SelectNodes("DataSource"))
            {
                DataSource source = new DataSource(frameEngine.ControlEngine) { Id = node.GetAttribute("id") };
                foreach (XmlElement item in node.SelectNodes("Data"))
                    source.Add(new Data(item.GetAttribute("caption"), new Image(item.GetAttribute("image"))));
                sources[source.Id] = source;
            }
        }

        public void Add(DataSource source) { sources[source.Id] = source; }

        public DataSource GetAt(string id)
        {
            DataSource source;
            return id != null && sources.TryGetValue(id, out source) ? source : null;
        }
    }

    /// <summary>The document frames: it creates them, knows the current one and raises the frame events.</summary>
    public partial class FrameManager
    {
        private readonly FrameEngine frameEngine;
        private readonly List<FrameWindow> frames = new List<FrameWindow>();
        private readonly Dictionary<string, List<KeyValuePair<string, ViewEventHandler>>> handlers =
            new Dictionary<string, List<KeyValuePair<string, ViewEventHandler>>>();

        public FrameManager(FrameEngine frameEngine) { this.frameEngine = frameEngine; }

        public event EventHandler FirstFrameLoaded;
        public event EventHandler AllFrameClosed;
        public event EventHandler UxXmlChanged;

        public bool isAsyncAllClose { get; set; }

        public FrameWindow CurrentFrame { get; set; }

        public FrameWindow CreateFrame(FrameEventHandler closed, bool hidden, bool useLauncher)
        {
            FrameWindow frame = new FrameWindow(frameEngine.ControlEngine) { Id = "Frame" + (frames.Count + 1), Visible = !hidden };
            frame.WorkspaceManager.Factory = id => frameEngine.UxXmlLoader.CreateWorkspaceItem(id);
            frame.Closed += f =>
            {
                frames.Remove(f);
                if (CurrentFrame == f) CurrentFrame = frames.LastOrDefault();
                if (closed != null) closed(f);
                if (frames.Count == 0 && AllFrameClosed != null) AllFrameClosed(this, EventArgs.Empty);
            };
            frame.Closed += f => f.Dispose();
            frame.Activated += f => CurrentFrame = f;
            frame.Loaded += f =>
            {
                // The UX's panes are the frame's from its load, closed until a command shows them.
                foreach (string id in frameEngine.UxXmlLoader.Ids("Workspace").Where(id => f.WorkspaceManager.Find(id) == null))
                {
                    WorkspaceItem pane = frameEngine.UxXmlLoader.CreateWorkspaceItem(id);
                    if (pane != null) f.WorkspaceManager.Items.Add(pane);
                }
                if (frames.Count == 1 && FirstFrameLoaded != null) FirstFrameLoaded(f, EventArgs.Empty);
            };
            frames.Add(frame);
            CurrentFrame = frame;
            frameEngine.UxXmlLoader.LoadChildren(frame.MenuBar, "MenuBar", frame.MenuBar.Id);
            frameEngine.UxXmlLoader.LoadChildren(frame.Launcher, "Launcher", frame.Launcher.Id);
            return frame;
        }

        public List<FrameWindow> GetFrames() { return frames.ToList(); }

        public List<FrameWindow> GetSortedFrames() { return frames.OrderBy(f => f.Id).ToList(); }

        /// <summary>Handlers for a widget's named event, kept until the widget raises it.</summary>
        public void RegisterEventHandler(string id, string eventName, ViewEventHandler handler)
        {
            List<KeyValuePair<string, ViewEventHandler>> list;
            if (!handlers.TryGetValue(id, out list)) handlers[id] = list = new List<KeyValuePair<string, ViewEventHandler>>();
            list.Add(new KeyValuePair<string, ViewEventHandler>(eventName, handler));
        }

        /// <summary>Raises a widget's named event on the handlers registered for its id.</summary>
        public void RaiseEvent(string id, string eventName, object sender, EventArgs e)
        {
            List<KeyValuePair<string, ViewEventHandler>> list;
            if (!handlers.TryGetValue(id, out list)) return;
            foreach (var pair in list.Where(p => p.Key == eventName).ToList()) pair.Value(sender, e);
        }

        public void OnUxXmlChanged() { if (UxXmlChanged != null) UxXmlChanged(this, EventArgs.Empty); }
    }

    public delegate void HNetCommunicateHandler(object sender, int status, string functionKey);

    /// <summary>The frame engine: the control engine and the managers that frames use.</summary>
    public partial class FrameEngine : IFrameSite
    {
        public Engine ControlEngine { get; protected set; }
        public CommandManager CommandManager { get; protected set; }
        public FrameManager FrameManager { get; protected set; }
        public DataSourceManager DataSourceManager { get; protected set; }
        public Loader.UxXmlLoader UxXmlLoader { get; protected set; }

        /// <summary>Creates the managers around the given control engine.</summary>
        protected void InitEngine(Engine controlEngine)
        {
            ControlEngine = controlEngine;
            CommandManager = new CommandManager(this);
            FrameManager = new FrameManager(this);
            DataSourceManager = new DataSourceManager(this);
            UxXmlLoader = new Loader.UxXmlLoader(this);
            controlEngine.FrameSite = this;
        }

        #region IFrameSite
        public FrameWindow CurrentFrame { get { return FrameManager.CurrentFrame; } }
        public IntPtr GetSystemDialogHandle(FrameWindow frame) { return IntPtr.Zero; }
        public bool IsDropAllowed { get; private set; } = true;
        public void AllowDrop(bool allow) { IsDropAllowed = allow; }
        public bool IsRtlLayout { get { return false; } }
        public bool UseOtherAppRecentFileList { get; set; }
        public bool NativeViewsEnabled { get; private set; } = true;
        public void EnableNativeViews(bool enable) { NativeViewsEnabled = enable; }
        public void UpdateWorkspace(string id) { if (CurrentFrame != null) CurrentFrame.WorkspaceManager.Open(id); }
        public void WindowAlignCascade() { foreach (FrameWindow f in FrameManager.GetFrames()) f.Normalize(); }
        public void WindowAlignTile(int vertical) { foreach (FrameWindow f in FrameManager.GetFrames()) f.Normalize(); }
        public void WindowMinimizeAll() { foreach (FrameWindow f in FrameManager.GetFrames()) f.WindowState = System.Windows.WindowState.Minimized; }
        #endregion

        public virtual FrameEngine Create() { return new FrameEngine(); }

        /// <summary>Makes a command of the command table; an engine with its own command class overrides it.</summary>
        public virtual Command CreateCommand(XmlElement node) { return new Command(node); }

        public virtual bool Init(string productName, string versionName, string appName,
            string uxXmlName = null, string skinName = null, string cultureName = null, string helpMainUrl = null)
        {
            if (ControlEngine == null) InitEngine(new Engine());
            return ControlEngine.Init(productName, versionName, appName, uxXmlName, skinName, cultureName, helpMainUrl, this);
        }

        public bool IsExited { get; private set; }

        public void Exit() { IsExited = true; }

        public bool VCServiceStarted { get; private set; }
        public string HNetCommandLine { get; private set; }
        public HNetCommunicateHandler HNetHandler { get; private set; }

        public void StartVCServiceHost() { VCServiceStarted = true; }

        public void StartHNetHostServiceManual(string commandLine, bool wait) { HNetCommandLine = commandLine; }

        public void SetHNetCommunicateHandler(object owner, HNetCommunicateHandler handler) { HNetHandler = handler; }

        public static string GetRealCultureName(string cultureName, object themeInfo, string appName, string versionName,
            string commonOptionFilePath, string ownOptionFilePath)
        {
            return string.IsNullOrEmpty(cultureName) ? System.Globalization.CultureInfo.CurrentUICulture.Name : cultureName;
        }

        public static object CreateThemeInfo(string appName, string versionName) { return appName + versionName; }
    }
}

namespace Hnc.Frame.UxXml
{
    public static class AttributeName
    {
        public const string Id = "id";
        public const string Command = "command";
        public const string Caption = "caption";
    }
}

namespace Hnc.Frame.Loader
{
    public interface IWorkspaceItemFactory
    {
        WorkspaceItem Create(string id);
    }

    public static class Loader
    {
        public static string ConvertString(XmlAttribute attribute) { return attribute == null ? null : attribute.Value; }
    }

    /// <summary>Builds a view from a UX node.</summary>
    public abstract partial class ViewLoader
    {
        protected ViewLoader(FrameEngine frameEngine) { FrameEngine = frameEngine; }

        public FrameEngine FrameEngine { get; private set; }

        public abstract View Load(XmlNode node, ContainerType containerType = ContainerType.Ignore, params object[] args);

        /// <summary>Sets the id and caption that the node gives.</summary>
        protected void SetWidgetAttrs(View widget, XmlNode node)
        {
            string id = Loader.ConvertString(node.Attributes[UxXml.AttributeName.Id]);
            if (id != null) widget.Id = id;
            string caption = Loader.ConvertString(node.Attributes[UxXml.AttributeName.Caption]);
            if (caption != null) widget.Caption = caption;
        }
    }

    /// <summary>Builds views from UX XML through the loaders registered for each node name.</summary>
    public partial class UxXmlLoader
    {
        public enum NodeType { Widget, Container, Panel }

        private readonly FrameEngine frameEngine;
        private readonly Dictionary<string, ViewLoader> loaders = new Dictionary<string, ViewLoader>();

        public UxXmlLoader(FrameEngine frameEngine) { this.frameEngine = frameEngine; }

        public IWorkspaceItemFactory WorkspaceItemFactory { get; private set; }

        public void Register(NodeType type, string name, ViewLoader loader) { loaders[type + ":" + name] = loader; }

        public void RegisterWorkspaceItemFactory(IWorkspaceItemFactory factory) { WorkspaceItemFactory = factory; }

        /// <summary>The view that the loader registered for the node's name makes, or null.</summary>
        public View LoadRegistered(XmlNode node, NodeType type = NodeType.Widget)
        {
            ViewLoader loader;
            return node != null && loaders.TryGetValue(type + ":" + node.Name, out loader) ? loader.Load(node) : null;
        }

        /// <summary>The view of a UX node: the registered loader's for its name, else the widget class it names.</summary>
        public View Load(XmlNode node, NodeType type = NodeType.Widget)
        {
            return node == null ? null : ViewFileLoader.MakeView(frameEngine.ControlEngine, node);
        }

        private XmlDocument ux;

        /// <summary>The UX file beside the program (Ux.xml): the frame's menu tabs, panels, panes and context menus by id.</summary>
        public string UxPath { get { return Path.Combine(Hnc.Controls.Manager.PathManager.ExeDir, "Ux.xml"); } }

        /// <summary>The elements of the UX file (read once) with the name.</summary>
        private IEnumerable<XmlElement> Nodes(string name)
        {
            if (ux == null)
            {
                ux = new XmlDocument { XmlResolver = null };
                if (File.Exists(UxPath)) ux.Load(UxPath);
            }
            return ux.DocumentElement == null ? Enumerable.Empty<XmlElement>() : ux.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == name);
        }

        /// <summary>The element of the UX file with the name and id, or null.</summary>
        public XmlElement FindNode(string name, string id)
        {
            return id == null ? null : Nodes(name).FirstOrDefault(e => e.GetAttribute(UxXml.AttributeName.Id) == id);
        }

        /// <summary>The ids of the UX file's elements with the name.</summary>
        public List<string> Ids(string name) { return Nodes(name).Select(e => e.GetAttribute(UxXml.AttributeName.Id)).ToList(); }

        /// <summary>
        /// Sets the view to the UX element with the name and id: its attributes (the view keeps its own id) and, in place
        /// of its children, its views.
        /// </summary>
        public bool LoadChildren(View view, string name, string id)
        {
            XmlElement node = FindNode(name, id);
            if (node == null) return false;
            string ownId = view.Id;
            ViewFileLoader.SetAttributes(view, node);
            view.Id = ownId;
            foreach (View child in view.Children.ToList()) child.Dispose();
            view.Clear();
            foreach (XmlNode childNode in node.ChildNodes)
            {
                View child = Load(childNode);
                if (child != null) view.Add(child);
            }
            return true;
        }

        /// <summary>A pane made by the factory, holding the views of its UX element.</summary>
        public WorkspaceItem CreateWorkspaceItem(string id)
        {
            WorkspaceItem item = WorkspaceItemFactory == null ? new WorkspaceItem(frameEngine.ControlEngine) : WorkspaceItemFactory.Create(id);
            if (item == null) return null;
            item.Id = id;
            LoadChildren(item, "Workspace", id);
            item.RaiseInitialized();
            return item;
        }
    }
}
