/*
 * Checks that a combo sent the event and that the current frame has a UI helper. It then hands the
 * action id and the combo to that helper's OnComboBoxSelChange and returns its result.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Actor.View
{
    class ZoomListActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            Combo combo = args.Sender as Combo;
            if (combo == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return false;

            return uiHelper.OnComboBoxSelChange(this.ActionId, combo);
        }
    }
}
