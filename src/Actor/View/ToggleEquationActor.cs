/*
 * Mirrors a checkbox state onto the frame. The visibility flag is set first, and the view changes
 * only if that call returns true.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Actor.View
{
    class ToggleEquationActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            HclFrame f = HclApp.Instance.Current;
            ICheckable checkable = args.Sender as ICheckable;

            // An indeterminate state is written back as unchecked.
            if(checkable.IsChecked == null)
                checkable.IsChecked = false;

            if (f.FrameProxy.SetEqBarVisibleFlag(checkable.IsChecked == true))
            {
                f.LayoutManager.SetEqViewVisibility(checkable.IsChecked == true ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
            }

            return true;
        }
    }
}
