using TalretecParameterSetModule;

namespace Aldadex.Actor.View
{
    /// <summary>
    /// Applies the margin preset at the selected index; -1 (no selection) does nothing.
    /// </summary>
    class PageMarginListActor : AldadexFrameActor
    {
        protected override bool OnRun(Talretec.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            AldadexFrame frame = AldadexApp.Instance.Current;
            if (frame == null)
                return false;

            AldadexAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return false;

            Talretec.Controls.Widgets.ISelectable sel = args.Sender as Talretec.Controls.Widgets.ISelectable;
            if (sel == null)
                return false;

            int index = sel.SelectedIndex;
            if (index == -1)
                return false;

            TalretecParameterSet set = uiHelper.GetPageMarginSet(index);
            if(set == null)
                return false;

            bool rtn = true;

            // With no action id, the set is still built and disposed, and true is returned.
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
