using Talretec.Controls.Widgets;

namespace Aldadex.Actor.View
{
    class ToggleEquationActor : AldadexFrameActor
    {
        protected override bool OnRun(Talretec.Controls.RunEventArgs args)
        {
            AldadexFrame f = AldadexApp.Instance.Current;
            ICheckable checkable = args.Sender as ICheckable;

            // A null (indeterminate) check state is treated as unchecked before it is applied.
            if(checkable.IsChecked == null)
                checkable.IsChecked = false;

            // The bar's view is changed only if the frame accepts the new flag.
            if (f.FrameProxy.SetEqBarVisibleFlag(checkable.IsChecked == true))
            {
                f.LayoutManager.SetEqViewVisibility(checkable.IsChecked == true ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed);
            }

            return true;
        }
    }
}
