/*
 * Resets the selected picture to its original size by sending width and height scale factors of 1
 * to the actor's engine action. ResetPictureSizeActor reuses this unchanged.
 */
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HclEngineWrapper;
using HncParameterSetModule;

using Hcl;
using Hnc.Office.Dlg;

namespace Hcl.Actor.Shape
{
    class PictureSetOriginSizeActor : HclActors.HclFrameActor
    {
        /// <summary>
        /// Runs only when the sender is a Button and a current frame exists. The set is disposed
        /// after the action, and the action's result is returned.
        /// </summary>
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;

            Button clickedBtn = args.Sender as Button;
            if (clickedBtn == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(SetId);
            set.SetFloat((int)HwpCtrl.XSHAPE_PICTURE.PICTURE_ORGSIZE_SCALE_WIDTH, 10, (float)1);
            set.SetFloat((int)HwpCtrl.XSHAPE_PICTURE.PICTURE_ORGSIZE_SCALE_HEIGHT, 10, (float)1);
            bool bResult = frame.ExecuteSetAction(ActionId, set);
            set.Dispose();
            set = null;
            return bResult;
        }
    }
}

namespace Hcl.Actor.Picture
{
    class ResetPictureSizeActor : Hcl.Actor.Shape.PictureSetOriginSizeActor
    {
    }
}
