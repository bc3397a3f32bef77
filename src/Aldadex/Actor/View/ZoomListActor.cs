using Talretec.Controls.Widgets;

namespace Aldadex.Actor.View
{
    class ZoomListActor : AldadexFrameActor
    {
        protected override bool OnRun(Talretec.Controls.RunEventArgs args)
        {
            Combo combo = args.Sender as Combo;
            if (combo == null)
                return false;

            AldadexFrame frame = AldadexApp.Instance.Current;
            if (frame == null)
                return false;

            AldadexAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return false;

            // The UI helper reads the combo itself and applies it through this actor's action id.
            return uiHelper.OnComboBoxSelChange(this.ActionId, combo);
        }
    }
}
