// Stand-in for the maker's UI framework (Hnc.Controls.Manager): the managers of the control engine. The actor and
// updater managers find a command's actor (<command>Actor) and updater (<command>Updater) classes by name; the string
// manager reads a string table; the recent manager keeps its lists in the settings store (IniManager).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;

namespace Hnc.Controls.Manager
{
    public enum ImageCategory { Button, Menu, Large, Small, Normal }
    public enum ContextMenuStyle { Normal, ContextName }

    /// <summary>Paths of the product: where the program, its data and its settings are.</summary>
    public partial class PathManager
    {
        public PathManager()
        {
            AppName = string.Empty;
            CultureName = "ko-KR";
            NetfficeServerUrl = HncOfficeModule.NetfficeDrive.Url;
        }

        public void Init(string productName, string versionName, string appName, string cultureName)
        {
            ProductName = productName;
            VersionName = versionName;
            AppName = appName ?? string.Empty;
            if (!string.IsNullOrEmpty(cultureName)) CultureName = cultureName;
        }

        public string ProductName { get; set; }
        public string VersionName { get; set; }
        public string AppName { get; set; }
        public string CultureName { get; set; }
        /// <summary>The program's folder, ending with a separator.</summary>
        public static string ExeDir
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
            }
        }
        public static string SharedDataDir { get { return ExeDir; } }
        public string SkinCursorPath { get { return Path.Combine(ExeDir, "Cursors") + Path.DirectorySeparatorChar; } }
        public string AppDataRecentDir
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Recent), "") + Path.DirectorySeparatorChar; }
        }
        /// <summary>The cloud drive's address: the drive stand-in's setting (HncOfficeModule.NetfficeDrive).</summary>
        public string NetfficeServerUrl { get; set; }
    }

    /// <summary>Reads the string table (Strings.xml beside the program: &lt;String id="..."&gt;text&lt;/String&gt;).</summary>
    public partial class StringManager
    {
        private readonly Engine engine;
        private Dictionary<string, string> strings;

        public StringManager(Engine engine) { this.engine = engine; }

        public string AppName { get { return engine.PathManager.AppName; } }

        public string TablePath { get { return Path.Combine(PathManager.ExeDir, "Strings.xml"); } }

        public void InitInternal()
        {
            strings = new Dictionary<string, string>();
            if (!File.Exists(TablePath)) return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(TablePath);
            foreach (XmlNode node in doc.SelectNodes("//String"))
            {
                XmlAttribute id = node.Attributes["id"];
                if (id != null) strings[id.Value] = node.InnerText;
            }
        }

        /// <summary>The text of a key; a key that the table lacks gives the key itself.</summary>
        public string GetString(string key)
        {
            if (strings == null) InitInternal();
            string value;
            return key != null && strings.TryGetValue(key, out value) ? value : key;
        }

        public string GetString(string key, bool format) { return format ? GetFormatString(key) : GetString(key); }

        public string GetString(string key, ContainerType containerType, bool format) { return GetString(key, format); }

        /// <summary>The text with its escapes (\n, \t) turned into the characters.</summary>
        public string GetFormatString(string key)
        {
            return GetString(key).Replace("\\n", "\n").Replace("\\t", "\t");
        }
    }

    /// <summary>Finds image files under the program's Images folder.</summary>
    public partial class ImageManager
    {
        private readonly Engine engine;

        public ImageManager(Engine engine) { this.engine = engine; }

        public string GetFullPath(string name)
        {
            string path = Path.Combine(PathManager.ExeDir, "Images", name);
            return File.Exists(path) ? path : null;
        }

        public Image GetImage(string name, ImageCategory category = ImageCategory.Button) { return new Image(name); }

        public Image GetFullPathImage(string path) { return new Image(path); }
    }

    /// <summary>The skin: a dictionary of named brushes and styles, the program's Skin.xaml (built into it).</summary>
    public partial class SkinManager
    {
        private object dic;

        public System.Windows.ResourceDictionary Dic
        {
            get
            {
                if (dic == null) dic = new System.Windows.ResourceDictionary { Source = new Uri("pack://application:,,,/Skin.xaml") };
                return (System.Windows.ResourceDictionary)dic;
            }
        }

        /// <summary>Puts the skin into the application's resources, where the views find their styles and templates.</summary>
        public void InitInternal_NoFrame() { System.Windows.Application.Current.Resources.MergedDictionaries.Add(Dic); }
    }

    public partial class DlgManager
    {
        /// <summary>Depth of the modal dialogs open now.</summary>
        public int ModalCount { get; set; }

        public void ClearModal() { ModalCount = 0; }
    }

    /// <summary>
    /// The settings store: per application, sections of elements with attributes, kept as XML. It is written to
    /// the file named by <see cref="FilePath"/> when that is set.
    /// </summary>
    public partial class IniManager
    {
        private readonly XmlDocument doc = new XmlDocument();

        public IniManager() { doc.AppendChild(doc.CreateElement("Settings")); }

        public string FilePath { get; set; }

        /// <summary>Reads the store from the file named by FilePath, when there is one.</summary>
        public void Load()
        {
            if (!File.Exists(FilePath)) return;
            doc.XmlResolver = null;
            doc.Load(FilePath);
        }

        private XmlElement Section(string appName, string section, bool create)
        {
            XmlElement app = doc.DocumentElement.SelectSingleNode(Xpath(appName)) as XmlElement;
            if (app == null)
            {
                if (!create) return null;
                app = doc.CreateElement("App");
                app.SetAttribute("name", appName ?? string.Empty);
                doc.DocumentElement.AppendChild(app);
            }
            XmlElement sec = app[section];
            if (sec == null && create)
            {
                sec = doc.CreateElement(section);
                app.AppendChild(sec);
            }
            return sec;
        }

        private static string Xpath(string appName)
        {
            return "App[@name=" + "'" + (appName ?? string.Empty).Replace("'", string.Empty) + "']";
        }

        public void Clear(string appName, string section, string element)
        {
            XmlElement sec = Section(appName, section, false);
            if (sec == null) return;
            foreach (XmlNode node in sec.SelectNodes(element).Cast<XmlNode>().ToList())
                sec.RemoveChild(node);
            Save();
        }

        public void AddData(string appName, string section, string element, string[] attrs, string[] values)
        {
            XmlElement node = doc.CreateElement(element);
            for (int i = 0; i < attrs.Length; i++)
                node.SetAttribute(attrs[i], values[i]);
            Section(appName, section, true).AppendChild(node);
            Save();
        }

        public int GetElementCount(string appName, string section, string element)
        {
            XmlElement sec = Section(appName, section, false);
            return sec == null ? 0 : sec.SelectNodes(element).Count;
        }

        public XmlNode GetElement(string appName, string section, string element, int index)
        {
            XmlElement sec = Section(appName, section, false);
            if (sec == null) return null;
            XmlNodeList nodes = sec.SelectNodes(element);
            return index >= 0 && index < nodes.Count ? nodes[index] : null;
        }

        private void Save()
        {
            if (string.IsNullOrEmpty(FilePath)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            doc.Save(FilePath);
        }
    }

    /// <summary>A file in the recent-file list.</summary>
    public partial class RecentFileData
    {
        public string AppName { get; set; }
        public string PathName { get; set; }
    }

    /// <summary>The recent lists and window positions, kept in the settings store.</summary>
    public partial class RecentManager
    {
        public RecentManager()
        {
            IniManager = new IniManager();
            PathManager = new PathManager();
        }

        public IniManager IniManager { get; set; }
        public PathManager PathManager { get; set; }

        /// <summary>The values of the named attributes of an element, or null when there is no element.</summary>
        public List<string> XmlToData(XmlNode node, string[] attrs)
        {
            if (node == null || node.Attributes == null) return null;
            List<string> values = new List<string>();
            foreach (string attr in attrs)
            {
                XmlAttribute a = node.Attributes[attr];
                if (a == null) return null;
                values.Add(a.Value);
            }
            return values;
        }

        public void ClearFramePosition(string name) { IniManager.Clear(name, "FramePosition", "Position"); }

        public bool GetPositionInfo(string name, ref System.Windows.Size size, ref System.Windows.Point pt, bool useAppName)
        {
            List<string> values = XmlToData(IniManager.GetElement(useAppName ? PathManager.AppName : null, name, "Position", 0),
                new[] { "x", "y", "width", "height" });
            if (values == null) return false;
            pt = new System.Windows.Point(double.Parse(values[0]), double.Parse(values[1]));
            size = new System.Windows.Size(double.Parse(values[2]), double.Parse(values[3]));
            return true;
        }

        private static readonly string[] RecentFileAttrs = { "app", "path" };

        public List<RecentFileData> GetRecentFileListInfos(string appName = null)
        {
            List<RecentFileData> list = new List<RecentFileData>();
            int count = IniManager.GetElementCount(null, "RecentFiles", "File");
            for (int i = 0; i < count; i++)
            {
                List<string> values = XmlToData(IniManager.GetElement(null, "RecentFiles", "File", i), RecentFileAttrs);
                if (values != null && (appName == null || values[0] == appName))
                    list.Add(new RecentFileData { AppName = values[0], PathName = values[1] });
            }
            return list;
        }

        /// <summary>Puts the file first in the recent files (the list is newest first), once.</summary>
        public void AddRecentFileList(RecentFileData data)
        {
            List<RecentFileData> list = GetRecentFileListInfos();
            list.RemoveAll(r => r.PathName == data.PathName);
            list.Insert(0, new RecentFileData { AppName = data.AppName ?? PathManager.AppName, PathName = data.PathName });
            ClearRecentFileList();
            foreach (RecentFileData item in list)
                IniManager.AddData(null, "RecentFiles", "File", RecentFileAttrs, new[] { item.AppName, item.PathName });
        }

        public void ClearRecentFileList() { IniManager.Clear(null, "RecentFiles", "File"); }

        /// <summary>Whether the user asked not to show the launcher again for the application.</summary>
        public bool GetLauncherDontShowAgain(string appName)
        {
            List<string> values = XmlToData(IniManager.GetElement(appName, "Launcher", "DontShowAgain", 0), new[] { "value" });
            return values != null && values[0] == bool.TrueString;
        }
    }

    /// <summary>Gives each actor the marker (document object) it runs on.</summary>
    public interface IMarkerSetter
    {
        void SetMarker(IActor actor, object marker);
    }

    /// <summary>
    /// Runs commands: a command named X runs the class named XActor (found in the loaded assemblies), created
    /// with its marker. An unknown name runs nothing and answers false.
    /// </summary>
    public partial class ActorManager
    {
        private readonly Engine engine;
        private static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

        public ActorManager(Engine engine) { this.engine = engine; }

        public IMarkerSetter MarkerSetter { get; set; }

        public static Type FindType(string className, Type baseType)
        {
            lock (typesByName)
            {
                Type found;
                if (typesByName.TryGetValue(className, out found)) return found;
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly.IsDynamic) continue;
                    Type[] types;
                    try { types = assembly.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    found = types.FirstOrDefault(t => t.Name == className && !t.IsAbstract && baseType.IsAssignableFrom(t));
                    if (found != null) break;
                }
                typesByName[className] = found;
                return found;
            }
        }

        /// <summary>The actor of a command of the table that has no class of its own: it runs the command's action.</summary>
        public const string DefaultActorName = "HclAppModuleActor";

        public IActor Create(string name, object marker = null)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Type type = FindType(name + "Actor", typeof(IActor));
            if (type == null && GetCommand(name) != null) type = FindType(DefaultActorName, typeof(IActor));
            if (type == null) return null;
            IActor actor = (IActor)Activator.CreateInstance(type, true);
            if (MarkerSetter != null) MarkerSetter.SetMarker(actor, marker);
            return actor;
        }

        /// <summary>The command of the frame engine's table with the name, or null.</summary>
        private Command GetCommand(string name)
        {
            Hnc.Frame.FrameEngine frameEngine = engine.FrameEngine;
            return frameEngine == null || frameEngine.CommandManager == null ? null : frameEngine.CommandManager.GetCommand(name);
        }

        public bool Run(string name, object marker = null) { return Run(name, marker, null); }

        public bool Run(Command command, object marker) { return command != null && Run(command.Name, marker, null); }

        /// <summary>Runs the command's actor for the widget that asked for it.</summary>
        public bool Run(string name, object marker, object sender)
        {
            return Run(name, marker, sender, CommandType.None, null);
        }

        /// <summary>Runs the command's actor with how it was started and the data the widget adds.</summary>
        public bool Run(string name, object marker, object sender, CommandType commandType, object[] addedDatas)
        {
            IActor actor = Create(name, marker);
            if (actor == null) return false;
            using (actor)
            {
                return actor.Run(new RunEventArgs(engine, sender, commandType, null, addedDatas) { Command = GetCommand(name) });
            }
        }
    }

    /// <summary>
    /// Applies updaters: a command named X is updated by the class named XUpdater, created once; its
    /// Update(widget, flag) runs for each widget bound to that command.
    /// </summary>
    public partial class UpdaterManager
    {
        private readonly Engine engine;
        private readonly Dictionary<string, IUpdater> updaters = new Dictionary<string, IUpdater>();
        private readonly List<Widget> widgets = new List<Widget>();

        public UpdaterManager(Engine engine) { this.engine = engine; }

        /// <summary>The command's updater, created on first use; null when the command has none.</summary>
        public IUpdater GetUpdater(string commandName)
        {
            if (string.IsNullOrEmpty(commandName)) return null;
            IUpdater updater;
            if (!updaters.TryGetValue(commandName, out updater))
            {
                Type type = ActorManager.FindType(commandName + "Updater", typeof(IUpdater));
                updater = type == null ? null : (IUpdater)Activator.CreateInstance(type, true);
                updaters[commandName] = updater;
            }
            return updater;
        }

        /// <summary>Binds a widget to its command, so that updates reach it.</summary>
        public void Register(Widget widget)
        {
            if (widget != null && !widgets.Contains(widget)) widgets.Add(widget);
        }

        public void Unregister(Widget widget) { widgets.Remove(widget); }

        /// <summary>Runs the updater of the widget's command on the widget.</summary>
        public void Update(Widget widget, int flag)
        {
            if (widget == null || widget.CommandRef == null) return;
            IUpdater updater = GetUpdater(widget.CommandRef.Name);
            if (updater != null) updater.Update(widget, flag);
        }

        public void UpdateAll(int flag)
        {
            foreach (Widget widget in widgets.ToList()) widget.Update(flag);
        }
    }

    /// <summary>Context menus by id; opening one records it as the open menu.</summary>
    public partial class ContextMenuManager
    {
        private readonly Engine engine;

        public ContextMenuManager(Engine engine) { this.engine = engine; }

        public ContextMenu OpenMenu { get; private set; }

        /// <summary>The context menu of the UX file with the id, with its items.</summary>
        public ContextMenu Load(string id, bool cache = true)
        {
            ContextMenu menu = new ContextMenu(engine) { Id = id };
            Hnc.Frame.FrameEngine frameEngine = engine.FrameEngine;
            if (frameEngine != null) frameEngine.UxXmlLoader.LoadChildren(menu, "ContextMenu", id);
            return menu;
        }

        public void Open(string id, Widget owner, Widget target, bool keyboard)
        {
            Open(Load(id), owner, target);
        }

        /// <summary>Opens the context menu of a container type at a point.</summary>
        public void Open(int containerType, double x, double y) { Open(Load(((ContainerType)containerType).ToString()), null, null); }

        /// <summary>
        /// Opens the menu for the widget that owns it and the one it acts on; its items run with both. The items are
        /// updated first; the menu shows at the mouse when the current frame's window is made.
        /// </summary>
        public void Open(ContextMenu menu, object owner, object target)
        {
            menu.AddedDatas = new[] { owner, target };
            menu.Update(-1);
            menu.IsOpen = true;
            OpenMenu = menu;
            FrameWindow frame = engine.FrameSite == null ? null : engine.FrameSite.CurrentFrame;
            if (frame != null && frame.HasNativeImpl) menu.ShowImpl();
        }
    }
}
