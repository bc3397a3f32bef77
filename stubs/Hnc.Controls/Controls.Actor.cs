// Stand-in for the maker's UI framework (Hnc.Controls): what a command's run carries (its kind, preview and added
// data), the modal answers, and the ids that dialogs and lists put in their parameter sets.
namespace Hnc.Controls
{
    /// <summary>How a command was started: from a list, a toolbox, an item, by hovering (a preview) ...</summary>
    public enum CommandType { None, Item, List, ToolBox, Hover, Previous }

    public static class CommandTypeUtil
    {
        /// <summary>A hover preview being taken back.</summary>
        public static bool IsPrevious(CommandType type) { return type == CommandType.Previous; }
    }

    public partial class RunEventArgs
    {
        public RunEventArgs(Engine engine, object sender, CommandType commandType, object previewDatas, object[] addedDatas)
            : this(engine, sender)
        {
            CommandType = commandType;
            PreviewDatas = previewDatas;
            AddedDatas = addedDatas;
        }

        public CommandType CommandType { get; private set; }
        /// <summary>Set while the command is previewed (hover); null for a real run.</summary>
        public object PreviewDatas { get; private set; }
        public object[] AddedDatas { get; private set; }
        /// <summary>The command run.</summary>
        public Command Command { get; set; }
    }

    public enum ModalReturn { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    /// <summary>The items that describe a list's item in a parameter set.</summary>
    public static partial class DataParameterize
    {
        public enum ItemSet : uint { List = 28700 }
        public enum ItemSub : uint { Group = 28701, Index = 28702 }
        public enum ItemType : uint { List = 9 }
    }

    /// <summary>The panels of the start (launcher) window.</summary>
    public enum LauncherBodyType { NewDocument, NetfficeOpen, NetfficeSave, ContentsDownload }
}

namespace Hnc.Controls
{
    /// <summary>Opens the help page of a dialog: there is no help viewer here.</summary>
    public static partial class HelpUtil
    {
        public static void DoDlgHelp(Engine engine, string pageKey, object p2, object p3) { }
    }
}
