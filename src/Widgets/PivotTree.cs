/*
 * Builds a pivot field tree widget from a UX XML element named PivotTree, on top of the
 * framework's TreeView. Items are kept in the base TreeItems collection. AddItem appends to it,
 * and GetRootItem and GetNextItem walk it by position, from the first item until null.
 * InitPivotTree only records the layout manager.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Frame.Loader;

namespace Hcl.Widgets
{
    ///<summary>
    /// PivotTreeLoader 클래스 입니다.
    ///</summary>
    public class PivotTreeLoader : ViewLoader
    {
        public PivotTreeLoader(Hnc.Frame.FrameEngine frameEngine)
            : base(frameEngine)
        {
        }

        public override Hnc.Controls.Views.View Load(System.Xml.XmlNode node, ContainerType containerType = ContainerType.Ignore,
            params object[] args)
        {
            if (node == null || node.Name != "PivotTree")
                return null;

            var widget = new PivotTree(FrameEngine.ControlEngine);
            var sCommand = Loader.ConvertString(node.Attributes[Hnc.Frame.UxXml.AttributeName.Command]);

            SetWidgetAttrs(widget, node);
            widget.CommandRef = FrameEngine.CommandManager.GetCommand(sCommand);
            return widget;
        }
    }

    /// <summary>
    /// The fields of the selected pivot table, ticked where they are placed in an area.
    /// </summary>
    public sealed class PivotTree : TreeView
    {
        public PivotTree(Engine engine)
            : base(engine)
        {
        }

        public HclAppModule.CHclPivotLayoutMgrProxy LayoutManager { get; private set; }

        public void InitPivotTree(HclAppModule.CHclPivotLayoutMgrProxy layoutManager)
        {
            LayoutManager = layoutManager;
        }

        public void AddItem(TreeViewItem item)
        {
            // Inserting at the current count places the item last.
            InsertItem(TreeItems.Count, item);
        }

        public TreeViewItem GetRootItem()
        {
            return TreeItems.Count > 0 ? TreeItems[0] : null;
        }

        /// <summary>
        /// The item after the given one, or null after the last.
        /// </summary>
        public TreeViewItem GetNextItem(TreeViewItem item)
        {
            // An item not in TreeItems gives index -1 and so null. With three items, the one at
            // index 1 gives the one at index 2, and the one at index 2 gives null because 3 is not
            // below 3.
            int index = TreeItems.IndexOf(item);
            return index >= 0 && index + 1 < TreeItems.Count ? TreeItems[index + 1] : null;
        }
    }
}
