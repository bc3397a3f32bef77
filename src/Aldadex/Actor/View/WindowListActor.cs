namespace Aldadex.Actor.View
{
    /// <summary>
    /// Activates the first frame whose document path or title equals the selected id.
    /// </summary>
    class WindowListActor : AldadexFrameActor
    {
        protected override bool OnRun(Talretec.Controls.RunEventArgs args)
        {
            Talretec.Controls.Widgets.WindowList windowList = args.Sender as Talretec.Controls.Widgets.WindowList;
            if (windowList == null)
                return false;

            AldadexFrame f = null;

            for (int i = 0; i < AldadexApp.Instance.GetFrameCount(); ++i)
            {
                f = AldadexApp.Instance.GetAt(i);

                if (f.GetDocumentPath() == windowList.SelectedId ||
                    f.GetDocumentTitle() == windowList.SelectedId)
                {
                    f.FrameWindow.ActivateFrame();

                    return true;
                }
            }

            // Returns true even when no frame matches.
            return true;
        }
    }
}
