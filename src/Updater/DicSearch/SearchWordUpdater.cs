/*
 * Selects the first entry of a Combo widget on every update, overwriting any earlier selection.
 * Other widget types are left unchanged.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.DicSearch
{
    class SearchWordUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            if (!(widget is Hnc.Controls.Widgets.Combo))
            {
                return;
            }
            
            Hnc.Controls.Widgets.Combo combo = widget as Hnc.Controls.Widgets.Combo;
            if (combo == null)
            {
                return;
            }

            combo.SelectedIndex = 0;
                                
        }
    }
}
