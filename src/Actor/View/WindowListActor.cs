/*
 * Activates the open frame whose document path or title equals the id selected in a window list.
 */
namespace Hcl.Actor.View
{
    class WindowListActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            Hnc.Controls.Widgets.WindowList windowList = args.Sender as Hnc.Controls.Widgets.WindowList;
            if (windowList == null)
                return false;

            HclFrame f = null;

            for (int i = 0; i < HclApp.Instance.GetFrameCount(); ++i)
            {
                f = HclApp.Instance.GetAt(i);

                // The first frame in GetAt order that matches wins, and later frames are not
                // checked.
                if (f.GetDocumentPath() == windowList.SelectedId ||
                    f.GetDocumentTitle() == windowList.SelectedId)
                {
                    f.FrameWindow.ActivateFrame();

                    return true;
                }
            }

            // No match still reports true; only a non-WindowList sender returns false.
            return true;
        }
    }
}
