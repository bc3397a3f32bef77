/*
 * Rebuilds a pivot field tree from the selected pivot object and writes check changes back to the
 * layout. OnUpdate clears and initialises the tree, then adds one unchecked item per field name.
 * It then checks the items whose tree index appears among the used field indexes. Each item's
 * Commanding event goes to treeViewItem_Commanding, which either places the field on an axis or
 * clears it, and then refreshes the pivot workspace.
 */
using System;
using System.Collections.Generic;
using Hcl.Widgets;

namespace Hcl.Updater.Data
{
    class PivotSelectedFieldUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            PivotTree tree = widget as PivotTree;
            if (tree == null)
            {
                return;
            }

            // The tree is cleared before any other check, so it stays empty when there is no frame
            // or no selected pivot object.
            tree.RemoveAllItem();

            if (HclApp.Instance.Current == null)
                return;
            HclAppModule.CHclPivotLayoutMgrProxy pivotProxy = HclApp.Instance.Current.DocProxy.GetPivotLayoutManager();
            HclAppModule.CHclPivotObjProxy pivotObjProxy = pivotProxy.GetSelectedPivotObj();
            if (pivotObjProxy == null)
            {
                return;
            }

            tree.InitPivotTree(pivotProxy);

            // For an OLAP pivot table the tree is initialised, but this method adds no field items
            // to it.
            if (pivotObjProxy.IsOLAPPivotTable())  // 如果是 OLAP 透视表，则不让选择与取消操作来改变字段轴上的布局
            {
                return;
            }

            List<string> fieldNames = new List<string>();
            // A failed GetFieldNames call adds no items. The later check pass then finds nothing
            // to check.
            if (pivotObjProxy.GetFieldNames(ref fieldNames, false))
            {
                foreach (string name in fieldNames)
                {
                    Hnc.Controls.Widgets.TreeViewItem item = new Hnc.Controls.Widgets.TreeViewItem(widget.Engine);
                    item.Style = Hnc.Controls.Widgets.TreeViewItemStyle.TreeViewItemStyle_Field;
                    item.Caption = name;
                    item.IsChecked = false;

                    item.Commanding += new EventHandler(treeViewItem_Commanding);

                    tree.AddItem(item);
                }
            }

            List<int> lstIndexes = new List<int>();
            if (pivotObjProxy.GetUsedFieldIndexes(ref lstIndexes))
            {
                // The used indexes come in axis order, so each one is looked for from the root.
                foreach (int index in lstIndexes)
                {
                   // Walks from the root through GetNextItem until it finds the item whose tree
                   // index equals the used index. An index with no matching item checks nothing.
                   Hnc.Controls.Widgets.TreeViewItem item = tree.GetRootItem();
                   while(item != null)
                   {
                       if (tree.GetItemIndex(item) == index)
                       {
                           item.IsChecked = true;
                           break;
                       }

                       item = tree.GetNextItem(item);
                   }
                }
            }
        }

        /// <summary>
        /// The item's tree index is mapped through MatchedFieldInfo to a field index and source.
        /// That result is then applied to the selected pivot object.
        /// </summary>
        private void treeViewItem_Commanding(object sender, EventArgs e)
        {
            Hnc.Controls.Widgets.TreeViewItem item = sender as Hnc.Controls.Widgets.TreeViewItem;
            if (item == null)
            {
                return;
            }

            HclAppModule.CHclPivotLayoutMgrProxy pivotProxy = HclApp.Instance.Current.DocProxy.GetPivotLayoutManager();
            HclAppModule.CHclPivotObjProxy pivotObjProxy = pivotProxy.GetSelectedPivotObj();
            if (pivotObjProxy == null)
            {
                return;
            }
            int source = 0;
            int index = item.TreeView.GetItemIndex(item);
            // MatchedFieldInfo rewrites index in place and fills source, so the code below uses
            // the matched values, not the raw tree index.
            pivotObjProxy.MatchedFieldInfo(ref index, ref source);


            if (item.IsChecked == true)
            {
                // Placing a field runs Start, SetSrcPivotField, SetDstPivotField and End in that
                // order. End receives true only when the field list is not in delayed update mode.
                pivotProxy.Start((int)HclAppModule.HclPivotLayoutTreeType.ePivotField);
                pivotProxy.SetSrcPivotField(index, index, -1, -1);
                pivotProxy.SetDstPivotField(-1, source, -1);
                pivotProxy.End(!pivotObjProxy.GetPivotFieldList().IsDelayedUpdateMode());
            }
            else
            {
                pivotProxy.ClearFieldAxis(index);
            }
            // The pivot workspace is refreshed after either change.
            HclApp.ControlEngine.FrameSite.UpdateWorkspace("IDC_PivotWorkspace");
        }
    }
}
