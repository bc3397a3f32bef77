/*
 * Disables the widget when the pivot layout manager's current item is a row-label or column-label
 * item whose source equals 65534. Any other item leaves the widget as it was, so this updater
 * never turns the widget back on.
 */
namespace Hcl.Updater.Data
{
    class PivotFieldPropertyDlgUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            if (HclApp.Instance.Current == null)
                return;
            HclAppModule.CHclPivotLayoutMgrProxy pivotProxy = HclApp.Instance.Current.DocProxy.GetPivotLayoutManager();
            int treeType = -1;
            int source = -1;
            int subIndex = -1;
            // The three values start at -1 and are filled by reference from the layout manager's
            // current item.
            pivotProxy.GetCurrentItemInfo(ref treeType, ref source, ref subIndex);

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
