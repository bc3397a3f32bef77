/*
 * Checkable updater for the status bar: checked exactly when the frame reached through the
 * widget's own engine reports a visible status bar, and enabled only if HclApp's current frame
 * reports action 53682 enabled.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HclAppModule;

namespace Hcl.Updater.View
{
    class ToggleStatusBarUpdater : HclCheckableUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            // Any visibility other than Visible leaves the box unchecked.
            if ((widget as Hnc.Controls.Views.View).Engine.FrameSite.CurrentFrame.GetStatusBarVisibility() == Hnc.Controls.AttrType.Visibility.Visible)
            {
                (widget as Hnc.Controls.Widgets.ICheckable).IsChecked = true;
                return;
            }

            (widget as Hnc.Controls.Widgets.ICheckable).IsChecked = false;
        }

        protected override bool OnIsEnabled()
        {
            HclFrame curFrame = HclApp.Instance.Current;
            if (curFrame == null)
                return false;
            return curFrame.IsEnabledAction(53682);
        }
    }
}
