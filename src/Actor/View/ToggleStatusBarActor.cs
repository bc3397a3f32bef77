/*
 * Shows or hides the frame's status bar to match a checkbox, treating an indeterminate state as
 * unchecked and always returning true.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Actor.View
{
    class ToggleStatusBarActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            HclFrame f = HclApp.Instance.Current;
            ICheckable checkable = args.Sender as ICheckable;

            if (checkable.IsChecked == null)
                checkable.IsChecked = false;

            // The window changes only when SetStatusBarVisibleFlag returns true.
            if (f.FrameProxy.SetStatusBarVisibleFlag(checkable.IsChecked == true))
                f.FrameWindow.ShowStatusBar(checkable.IsChecked == true);

            return true;
        }
    }
}
