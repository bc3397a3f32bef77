// Stand-in for the maker's office layer (Hnc.Office): the command-line parser, the office control engine and framework,
// the office recent manager and the resource sites that the engine is handed.
using System;
using System.Collections.Generic;
using System.Linq;
using Hnc.Controls;

namespace Hnc.Office.Util
{
    /// <summary>
    /// Reads the program's command line: a path opens that document, switches (-X or /X, any case) ask for another
    /// start; with neither, a new document is made. Unknown switches are ignored.
    /// </summary>
    public partial class CommandParser
    {
        public enum ShellCommandType
        {
            Normal, New, Open, Document, Prototype, Embedding, Automation, AutomationSwitch, ServerSwitch,
            RegServerV1, RegServerV2, ShowHelp, ShowVer, DdeNoOle
        }

        public CommandParser()
        {
            ShellCommand = ShellCommandType.New;
            ShowLogo = true;
        }

        public ShellCommandType ShellCommand { get; private set; }
        public string SourcePath { get; private set; }
        public bool ShowLogo { get; private set; }

        public virtual void ExecuteParsing(string[] args)
        {
            if (args == null) return;
            foreach (string arg in args)
            {
                if (string.IsNullOrEmpty(arg)) continue;
                if (arg[0] != '-' && arg[0] != '/')
                {
                    SourcePath = arg;
                    ShellCommand = ShellCommandType.Open;
                    continue;
                }
                switch (arg.Substring(1).ToLowerInvariant())
                {
                    case "new": ShellCommand = ShellCommandType.New; break;
                    case "embedding": ShellCommand = ShellCommandType.Embedding; ShowLogo = false; break;
                    case "automation": ShellCommand = ShellCommandType.Automation; ShowLogo = false; break;
                    case "regserver": ShellCommand = ShellCommandType.RegServerV1; ShowLogo = false; break;
                    case "regserver2": ShellCommand = ShellCommandType.RegServerV2; ShowLogo = false; break;
                    case "server": ShellCommand = ShellCommandType.ServerSwitch; break;
                    case "dde": ShellCommand = ShellCommandType.DdeNoOle; break;
                    case "help": case "?": ShellCommand = ShellCommandType.ShowHelp; break;
                    case "version": ShellCommand = ShellCommandType.ShowVer; break;
                    case "nologo": ShowLogo = false; break;
                }
            }
        }
    }

    /// <summary>The office recent manager: the recent manager with the office programs' own settings.</summary>
    public partial class OfficeRecentManager : Hnc.Controls.Manager.RecentManager
    {
        /// <summary>The options of the last "save as PDF", as name and value.</summary>
        public void GetSaveAsPdfOption(ref List<KeyValuePair<string, string>> options)
        {
            int count = IniManager.GetElementCount(PathManager.AppName, "SaveAsPdf", "Option");
            for (int i = 0; i < count; i++)
            {
                List<string> values = XmlToData(IniManager.GetElement(PathManager.AppName, "SaveAsPdf", "Option", i), new[] { "name", "value" });
                if (values != null) options.Add(new KeyValuePair<string, string>(values[0], values[1]));
            }
        }
    }

    public partial class OfficeRecentManager
    {
        public void SetSaveAsPdfOption(List<KeyValuePair<string, string>> options)
        {
            IniManager.Clear(PathManager.AppName, "SaveAsPdf", "Option");
            foreach (KeyValuePair<string, string> option in options)
                IniManager.AddData(PathManager.AppName, "SaveAsPdf", "Option", new[] { "name", "value" }, new[] { option.Key, option.Value });
        }
    }

    public partial class OfficeRecentManager
    {
        private static readonly string[] FileTemplateAttrs = { "value" };

        /// <summary>The recent templates as a flat list: group id, item id, group id, item id...</summary>
        public List<string> GetFileTemplateRecentInfos()
        {
            List<string> infos = new List<string>();
            int count = IniManager.GetElementCount(PathManager.AppName, "FileTemplate", "Recent");
            for (int i = 0; i < count; i++)
            {
                List<string> values = XmlToData(IniManager.GetElement(PathManager.AppName, "FileTemplate", "Recent", i), FileTemplateAttrs);
                if (values != null) infos.AddRange(values[0].Split(','));
            }
            return infos;
        }

        /// <summary>Puts the template (group id, item id) first in the recent templates, once.</summary>
        public void AddFileTemplateRecentInfo(List<string> infos)
        {
            AddRecent(PathManager.AppName, "FileTemplate", string.Join(",", infos), 20, "Recent");
        }

        public int GetFileTemplateTabIndex()
        {
            List<string> values = XmlToData(IniManager.GetElement(PathManager.AppName, "FileTemplate", "Tab", 0), FileTemplateAttrs);
            return values == null ? 0 : int.Parse(values[0]);
        }

        public void AddFileTemplateTabIndex(int index)
        {
            IniManager.Clear(PathManager.AppName, "FileTemplate", "Tab");
            IniManager.AddData(PathManager.AppName, "FileTemplate", "Tab", FileTemplateAttrs, new[] { index.ToString() });
        }
    }

    public static partial class OfficeUtil
    {
        /// <summary>
        /// Hands a file of another office program to that program; none is installed with the stand-in, so every
        /// file is left to the caller.
        /// </summary>
        public static bool OpenOfficeFile(Engine engine, string path, int appType) { return false; }
    }

    public partial class ShapeEngineResSite : HncOfficeModule.IShapeEngineResSiteCli { public ShapeEngineResSite(Engine engine) { Engine = engine; } public Engine Engine { get; private set; } }
    public partial class UIEngineResSite : HncOfficeModule.IUIEngineResSiteCli { public UIEngineResSite(Engine engine) { Engine = engine; } public Engine Engine { get; private set; } }
    public partial class EditorResSite : HncOfficeModule.IEditorResSiteCli { public EditorResSite(Engine engine) { Engine = engine; } public Engine Engine { get; private set; } }
    public partial class TableResSite : HncOfficeModule.ITableResSiteCli { public TableResSite(Engine engine) { Engine = engine; } public Engine Engine { get; private set; } }
    public partial class ChartResSite : HncOfficeModule.IChartResSiteCli { public ChartResSite(Engine engine) { Engine = engine; } public Engine Engine { get; private set; } }
    public partial class DiagramEngineResSite : HncOfficeModule.IDiagramEngineResSiteCli { public DiagramEngineResSite(Engine engine) { Engine = engine; } public Engine Engine { get; private set; } }
}

namespace Hnc.Office.Controls
{
    /// <summary>The control engine of the office programs: it adds the font managers.</summary>
    public partial class OfficeControlEngine : Engine
    {
        public OfficeControlEngine()
        {
            FontListInfoManager = new FontListInfoManager();
            CultureFontManager = new CultureFontManager();
        }

        protected override Framework CreateFramework() { return new Hnc.Office.Dlg.OfficeFramework(this); }

        public FontListInfoManager FontListInfoManager { get; private set; }
        public CultureFontManager CultureFontManager { get; private set; }
    }

    /// <summary>The fonts of the current document, grouped for the font list.</summary>
    public partial class FontListInfoManager
    {
        public object FontListInfo { get; private set; }
        public bool Initialized { get; private set; }
        /// <summary>The names of the fonts, as Init keeps them from the font list info.</summary>
        public List<string> Fonts { get; private set; } = new List<string>();
        public void SetFontListInfo(object info) { FontListInfo = info; }

        public void Init()
        {
            Fonts = new List<string>(FontListInfo as IEnumerable<string> ?? new string[0]);
            Initialized = true;
        }
    }

    public partial class CultureFontManager
    {
        public bool Initialized { get; private set; }
        public void InitInternal() { Initialized = true; }
    }
}

namespace Hnc.Office.Controls.Widgets
{
    public partial class FontNameCombo : Hnc.Controls.Widgets.Widget
    {
        /// <summary>The categories of the drop-down's items.</summary>
        public const string RecentCategory = "Recent", AllCategory = "All";

        /// <summary>The drop-down's items: each font with its category's name.</summary>
        private readonly List<KeyValuePair<string, Manager.FontData>> items = new List<KeyValuePair<string, Manager.FontData>>();

        /// <summary>
        /// Its element: a combo box that shows the font's name; opening it is the user's drop-down opened, which lists
        /// the categories' fonts; a pick is the selected font (SelectedItem) and its category (BindTag), used.
        /// </summary>
        public FontNameCombo(Engine engine) : base(engine)
        {
            NativeImplFactory = () =>
            {
                System.Windows.Controls.ComboBox box = NewDropDown(() => items.Select(i => (object)i.Value.Caption), i =>
                {
                    SelectedItem = items[i].Value;
                    BindTag = items[i].Key;
                });
                box.IsEditable = true;
                box.IsReadOnly = true;
                box.DropDownOpened += (s, e) => IsDropDownOpen = true;
                box.DropDownClosed += (s, e) => IsDropDownOpen = false;
                return box;
            };
            NativeImplState = ShowText;
        }

        /// <summary>Shows the text; the font of that name that the element then selects is no pick.</summary>
        private void ShowText(object element)
        {
            showingChoices = true;
            try { ((System.Windows.Controls.ComboBox)element).Text = Text; }
            finally { showingChoices = false; }
        }

        /// <summary>Makes the drop-down's items: the recent fonts, then all the fonts of the font manager.</summary>
        public void CreateCategories()
        {
            items.Clear();
            foreach (string name in ((Hnc.Office.Util.OfficeRecentManager)Engine.RecentManager).GetRecentFonts(Engine.PathManager.AppName))
                items.Add(new KeyValuePair<string, Manager.FontData>(RecentCategory, new Manager.FontData { Caption = name }));
            foreach (string name in ((OfficeControlEngine)Engine).FontListInfoManager.Fonts)
                items.Add(new KeyValuePair<string, Manager.FontData>(AllCategory, new Manager.FontData { Caption = name }));
        }
    }
}

namespace Hnc.Office.Dlg
{
    public partial class OfficeFramework : Framework, HncOfficeModule.IOfficeFrameworkSiteCli
    {
        public OfficeFramework(Engine engine) : base(engine) { }

        /// <summary>Puts a file the engine opened or saved first in the recent files, as a file of this application.</summary>
        public void AddRecentFile(string path) { Engine.RecentManager.AddRecentFileList(new Hnc.Controls.Manager.RecentFileData { PathName = path }); }
    }
    public partial class CommunicatorWS : Hnc.Controls.Views.WorkspaceItem { public CommunicatorWS(Engine engine) : base(engine) { } }
}

namespace Hnc.Office.Util
{
    /// <summary>A registry key of another program; the stand-in reads an empty one.</summary>
    public partial class Registry
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public bool IsValid() { return values.Count > 0; }
        public object GetValue(string name) { object value; return values.TryGetValue(name, out value) ? value : null; }
    }

    /// <summary>
    /// The messenger program that documents can be sent to. It is not installed with the stand-in: its registry
    /// key is empty, and nothing is sent or installed.
    /// </summary>
    public static partial class TalkafeUtil
    {
        public static Registry GetTalkafeRegistry() { return new Registry(); }
        public static void SendToTalkafe(Engine engine, string path) { }
        public static void InstallTalkafe(Engine engine) { }

        /// <summary>Deletes the folder of the temporary copies made for sending.</summary>
        public static void DeleteTempFile()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "HcellTalkafeTemp");
            if (System.IO.Directory.Exists(folder)) System.IO.Directory.Delete(folder, true);
        }
    }
}

namespace Hnc.Office.Controls.Widgets
{
    /// <summary>The progress bar of a frame's status bar; the stand-in keeps its value and text.</summary>
    public static partial class ProgressBarHwndHostWidget
    {
        private static readonly Dictionary<Hnc.Controls.Views.FrameWindow, KeyValuePair<int, string>> status =
            new Dictionary<Hnc.Controls.Views.FrameWindow, KeyValuePair<int, string>>();

        public static void CreateStatusProgressBar(Hnc.Controls.Views.FrameWindow frame) { status[frame] = new KeyValuePair<int, string>(0, null); }
        public static void EnableStatusProgressBar(Hnc.Controls.Views.FrameWindow frame, bool enable) { }
        public static void ProgressStatus(Hnc.Controls.Views.FrameWindow frame, int value, string text) { status[frame] = new KeyValuePair<int, string>(value, text); }
    }
}
