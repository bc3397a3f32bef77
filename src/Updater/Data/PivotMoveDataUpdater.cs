/*
 * Disables the widget when the current pivot layout item is in the value-label tree, or is a
 * row-label or column-label item whose source equals 65534. Other items leave the widget
 * unchanged.
 */
namespace Hcl.Updater.Data
{
    class PivotMoveDataUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            if (HclApp.Instance.Current == null)
                return;
            HclAppModule.CHclPivotLayoutMgrProxy pivotProxy = HclApp.Instance.Current.DocProxy.GetPivotLayoutManager();
            int treeType = -1;
            int source = -1;
            int subIndex = -1;
            pivotProxy.GetCurrentItemInfo(ref treeType, ref source, ref subIndex);

            if (treeType == (int)HclAppModule.HclPivotLayoutTreeType.ePivotValueLabel)
            {
                widget.IsEnabled = false;
                return;
            }


            // The 65534 test applies only to row and column labels. For example, a row-label item
            // with source 3 keeps the widget's current state.
            if (treeType == (int)HclAppModule.HclPivotLayoutTreeType.ePivotRowLabel)
            {
                if (source == 65534)
                {
                    widget.IsEnabled = false;
                    return;
                }

            }
            else if (treeType == (int)HclAppModule.HclPivotLayoutTreeType.ePivotColumnLabel)
            {
                if (source == 65534)
                {
                    widget.IsEnabled = false;
                    return;
                }
            }

        }
    }
}
