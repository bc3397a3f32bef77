/*
 * Captures the current frame window as an image, inserts it through
 * InsertScreenShotListActor.InsertImage with this actor's ActionId and SetId, and disposes the
 * captured image afterwards.
 */
using Hcl;
using HncParameterSetModule;
using HncAppModule;
using HncBaseModule;
using Hnc.Controls.Native;

namespace Hcl.Actor.Insert
{
    internal class InsertScreenShotActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            HclFrame mainFrame = HclApp.Instance.Current;
            if (mainFrame == null)
                return false;

            Hnc.Controls.Image image = CaptureWindowImpl.GetImage( mainFrame.FrameWindow.GetNativeImpl() as FrameWindowImpl, mainFrame.FrameWindow.Engine);
            // A failed capture (null image) returns false.
            if (image != null)
            {
                bool ret = InsertScreenShotListActor.InsertImage(image, this.ActionId, this.SetId);
                image.Dispose();
                return ret;
            }
            return false;
        }
    }
}
