/*
 * Removes every item from the widget on each update when it is a PivotList. Any other widget type
 * is left unchanged.
 */
using Hcl.Widgets;

namespace Hcl.Updater.Data
{
    class PivotPageListUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            PivotList listbox = widget as PivotList;
            if (listbox == null)
            {
                return;
            }

            listbox.RemoveAllItem();
        }
    }
}
