using System.Collections.Generic;
using HclAppModule;

namespace Hcl.Layout
{
    /// <summary>
    /// What a sheet tab drag carries: the document and the sheets dragged, and, once dropped, where and how.
    /// </summary>
    public class SheetTabDragData
    {
        public enum ActionType { Move, Copy }

        public SheetTabDragData(HclDocProxy ownerDocProxy, List<int> sheetIndexes)
        {
            OwnerDocProxy = ownerDocProxy;
            SheetIndexes = new List<int>(sheetIndexes);
            DropTargetIndex = -1;
        }

        public HclDocProxy OwnerDocProxy { get; private set; }
        public List<int> SheetIndexes { get; private set; }
        public ActionType Action { get; set; }
        public int DropTargetIndex { get; set; }
    }
}
