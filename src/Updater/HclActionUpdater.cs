/*
 * Enables a widget only when OnIsEnabled, the current frame and its UIHelper all allow it. The
 * helper then adjusts the widget for the command's action id before OnUpdate runs. Unlike the base
 * class, the command's own IsEnabled is not consulted.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Office.Util;

namespace Hcl.Updater
{
    class HclActionUpdater : HclUpdater
    {
        protected override void CheckEnableAndUpdate(HclCommand command, Widget widget, int flag)
        {
            if (OnIsEnabled() == false)
            {
                widget.IsEnabled = false;
                return;
            }

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                widget.IsEnabled = false;
                return;
            }

            HclAppModule.UIHelper helper = frame.GetUIHelper();
            if (helper == null)
            {
                widget.IsEnabled = false;
                return;
            }
            
            widget.IsEnabled = true;
            if (ActionId != -1)
                helper.UpdateAction(ActionId, widget);

            // UpdateAction may disable the widget, in which case OnUpdate is skipped.
            if (widget.IsEnabled == true)
            {
                OnUpdate(widget, flag);
            }
        }
    }
}
