/*
 * Disables the widget when the pivot layout manager's current item lies in the row-label tree. For
 * any other item the widget is left as it was, and it is never re-enabled here.
 */
namespace Hcl.Updater.Data
{
    class PivotMoveRowUpdater : HclUpdater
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


            if (treeType == (int)HclAppModule.HclPivotLayoutTreeType.ePivotRowLabel)
            {
                widget.IsEnabled = false;
            }

            return;
        }
    }
}
