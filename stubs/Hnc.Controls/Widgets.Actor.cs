// Stand-in for the maker's UI framework (Hnc.Controls.Widgets): what ribbon commands read from the widgets they are
// run from (galleries, combos, the recent-file and window lists, the rows-and-columns picker).
using System.Collections.Generic;
using System.Linq;

namespace Hnc.Controls.Widgets
{
    public interface ITextEditable { string Text { get; set; } }

    public partial class ColorInfo
    {
        public static ColorInfo FromArgb(uint argb) { return new ColorInfo(ColorSchemeStyle.DarkBackground) { Type = ColorInfoType.Argb, Argb = argb }; }
    }

    /// <summary>A gallery used: the item used (ExecuteIndex) of the chosen group and the selection.</summary>
    public partial class List : IMultiSelectEditable
    {
        public int ExecuteIndex { get; set; } = -1;
        public IList<int> SelectedIndexes { get; set; } = new List<int>();
    }

    /// <summary>Text is what the edit box holds: what the user types, else the caption of the item selected.</summary>
    public partial class Combo : ITextEditable, ITextable
    {
        private string text;

        public string Text { get { return text; } set { text = value; ShowNative(); } }
        public string EditingText { get { return Text; } set { Text = value; } }
        public bool IsEditing { get; set; }
        public bool IsFocused { get; private set; }
        public void Focus() { IsFocused = true; }
        public int GetItemIndex(string caption) { return Items.FindIndex(d => d.Caption == caption); }

        /// <summary>
        /// Makes the list's drop-down editable: while the user types into it (it has the focus; what the code shows is
        /// not typed), Text is what is typed and IsEditing is true; Enter uses the combo (its command runs while
        /// IsEditing is still true), then IsEditing is false.
        /// </summary>
        private object TakeTyping(object element)
        {
            System.Windows.Controls.ComboBox box = (System.Windows.Controls.ComboBox)element;
            box.IsEditable = true;
            box.AddHandler(System.Windows.Controls.Primitives.TextBoxBase.TextChangedEvent, new System.Windows.Controls.TextChangedEventHandler((s, e) =>
            {
                string typed = ((System.Windows.Controls.TextBox)e.OriginalSource).Text;
                if (showingChoices || !box.IsKeyboardFocusWithin || typed == Text) return;
                text = typed;
                IsEditing = true;
            }));
            box.KeyDown += (s, e) =>
            {
                if (e.Key != System.Windows.Input.Key.Enter) return;
                Execute();
                IsEditing = false;
            };
            return box;
        }
    }

    public partial class SymbolItems
    {
        public string GetString(int index) { return index >= 0 && index < symbols.Count ? symbols[index] : null; }
    }

    public partial class UndoRedo
    {
        /// <summary>How many steps of the list are chosen, less one.</summary>
        public int SelectedIndex { get; set; } = -1;
    }

    /// <summary>A grid picker of rows and columns.</summary>
    public partial class RowCol : Widget
    {
        /// <summary>The rows and the columns that its element offers, each from 1.</summary>
        private const int GridSize = 4;

        /// <summary>Its element: a drop-down of "rows x columns"; a pick sets both, used.</summary>
        public RowCol(Engine engine) : base(engine)
        {
            ShowAsDropDown(() => Enumerable.Range(0, GridSize * GridSize).Select(i => (object)((i / GridSize + 1) + " x " + (i % GridSize + 1))), i =>
            {
                RowCount = i / GridSize + 1;
                ColCount = i % GridSize + 1;
            });
        }
        public int RowCount { get; set; }
        public int ColCount { get; set; }
    }

    public partial class WindowList
    {
        /// <summary>The id of the frame chosen: the item selected.</summary>
        public string SelectedId { get { return SelectedItem == null ? null : SelectedItem.Caption; } }
    }

    /// <summary>The recent files, newest first: this application's, or every application's when the list is shared.</summary>
    public partial class RecentFileList : List
    {
        public RecentFileList(Engine engine) : base(engine) { DropDownOpened += (s, e) => Refresh(); }
        public RecentFileItem SelectedData { get { return SelectedItem == null ? null : (RecentFileItem)SelectedItem.Tag; } }

        /// <summary>Fills the items from the recent-file list (the framework does so each time the list is shown).</summary>
        public void Refresh()
        {
            RemoveAll();
            string appName = Engine.FrameSite.UseOtherAppRecentFileList ? null : Engine.PathManager.AppName;
            foreach (Manager.RecentFileData file in Engine.RecentManager.GetRecentFileListInfos(appName))
                AddItem(new Data(System.IO.Path.GetFileName(file.PathName), null,
                    new RecentFileItem { PathName = file.PathName, IsNetffice = Hnc.Office.Util.PathUtil.IsWebPath(file.PathName) }));
        }

        /// <summary>The user opens the file at the index of the list shown: it becomes SelectedData and the command runs.</summary>
        public bool Execute(int index)
        {
            Refresh();
            SelectedIndex = index;
            return Execute();
        }
        public System.IO.FileInfo CurrentFileInfo { get { return SelectedData == null ? null : new System.IO.FileInfo(SelectedData.PathName); } }
        public string CurrentWebFilePath { get { return SelectedData == null ? null : SelectedData.PathName; } }
    }

    /// <summary>A file of the recent list; IsNetffice when it is on the cloud drive.</summary>
    public partial class RecentFileItem
    {
        public string PathName { get; set; }
        public bool IsNetffice { get; set; }
    }
}

namespace Hnc.Controls
{
    public partial class Image : System.IDisposable
    {
        /// <summary>Writes the picture as PNG; the stand-in's images have no pixels, so nothing is written.</summary>
        public bool SavePng(string path) { return false; }
        public void Dispose() { }
    }
}

namespace Hnc.Controls.Views
{
    public partial class FrameWindow
    {
        public enum UpdatePriority { Min, Normal, Max }

        /// <summary>The priority of the last update asked for.</summary>
        public UpdatePriority? PendingUpdate { get; private set; }

        /// <summary>Updates the frame's widgets, then runs the actor-update handlers once.</summary>
        public void Update(UpdatePriority priority)
        {
            PendingUpdate = priority;
            Update(-1);
            if (FrameEngine != null) FrameEngine.RaiseActorUpdate(this);
        }
        /// <summary>Brings the frame's window forward (restored when minimised) and activates it: its activation makes it the current frame.</summary>
        public void ActivateFrame() { if (HasNativeImpl) ActivateWindow(); }

        private void ActivateWindow()
        {
            System.Windows.Window window = (System.Windows.Window)GetNativeImpl();
            if (window.WindowState == System.Windows.WindowState.Minimized) System.Windows.SystemCommands.RestoreWindow(window);
            window.Activate();
        }
    }
}

namespace Hnc.Frame
{
    public delegate void ActorUpdateHandler(object sender);

    public partial class FrameEngine
    {
        /// <summary>Runs after each update of a frame's widgets that follows an actor's run.</summary>
        public event ActorUpdateHandler actorUpdateHandler;
        public void SetActorUpdateHandler(ActorUpdateHandler handler) { actorUpdateHandler += handler; }

        /// <summary>Raises the actor-update handlers after an update of the widgets (a handler that runs once unhooks itself).</summary>
        public void RaiseActorUpdate(object sender) { if (actorUpdateHandler != null) actorUpdateHandler(sender); }
        /// <summary>The smart tools (a separate program) are not connected here.</summary>
        public bool GetEnableSmartTools() { return false; }
    }
}
