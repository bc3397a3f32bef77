using Talretec.Controls.Widgets;

namespace Aldadex.Actor.View
{
    class ToggleStatusBarActor : AldadexFrameActor
    {
        protected override bool OnRun(Talretec.Controls.RunEventArgs args)
        {
            AldadexFrame f = AldadexApp.Instance.Current;
            ICheckable checkable = args.Sender as ICheckable;

            if (checkable.IsChecked == null)
                checkable.IsChecked = false;

            // The status bar is shown or hidden only if the frame accepts the new flag.
            if (f.FrameProxy.SetStatusBarVisibleFlag(checkable.IsChecked == true))
                f.FrameWindow.ShowStatusBar(checkable.IsChecked == true);

            return true;
        }
    }
}
