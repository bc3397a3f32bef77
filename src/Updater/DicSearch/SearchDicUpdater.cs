/*
 * Enables the widget on every update whenever it is a Button. Any other widget is left unchanged,
 * and no document or frame state is consulted.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.DicSearch
{
    class SearchDicUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            if (!(widget is Hnc.Controls.Widgets.Button))
            {
                return;
            }

            Hnc.Controls.Widgets.Button button = widget as Hnc.Controls.Widgets.Button;
            if (button == null)
            {
                return;
            }

            button.IsEnabled = true;
        }
    }
}
