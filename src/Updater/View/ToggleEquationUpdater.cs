/*
 * Checkable updater for the equation view: the check state follows the current frame's layout
 * manager equation view visibility, and enabling asks the frame whether action 53724 is enabled.
 * With no current frame the button is disabled.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls;
using HclAppModule;

namespace Hcl.Updater.View
{
    class ToggleEquationUpdater : HclCheckableUpdater
    {
        /// <summary>
        /// Checked when the equation view is visible; unchecked when no frame is current.
        /// </summary>
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            HclFrame curFrame = HclApp.Instance.Current;

            // The null test runs first, so LayoutManager is only touched when a frame exists.
            bool isChecked = curFrame != null && curFrame.LayoutManager.GetEqViewVisibility() == System.Windows.Visibility.Visible;
            (widget as Hnc.Controls.Widgets.ICheckable).IsChecked = isChecked;
        }

        protected override bool OnIsEnabled()
        {
            HclFrame curFrame = HclApp.Instance.Current;
            if (curFrame == null)
                return false;
            return curFrame.IsEnabledAction(53724);
        }
    }
}
