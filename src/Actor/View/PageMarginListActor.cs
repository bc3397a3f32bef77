/*
 * Applies the page-margin preset chosen in a list. The frame's UI helper turns the selected index
 * into a parameter set, which is then run through the frame's action. Any missing piece along the
 * way returns false.
 */
using HncParameterSetModule;

namespace Hcl.Actor.View
{
    class PageMarginListActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return false;

            Hnc.Controls.Widgets.ISelectable sel = args.Sender as Hnc.Controls.Widgets.ISelectable;
            if (sel == null)
                return false;

            int index = sel.SelectedIndex;
            // Index -1 stops here before the helper is asked for a set.
            if (index == -1)
                return false;

            HncParameterSet set = uiHelper.GetPageMarginSet(index);
            if(set == null)
                return false;

            bool rtn = true;

            // With ActionId -1 nothing runs, yet true is returned and the set is still disposed.
            if(ActionId != -1)
                rtn = frame.ExecuteSetAction(ActionId, set);

            if(set != null)
            {
                set.Dispose();
                set = null;
            }

            return rtn;
        }
    }
}
