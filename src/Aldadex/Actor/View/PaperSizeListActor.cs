using Aldadex.Define;
using Talretec.Controls.Widgets;
using TalretecParameterSetModule;

namespace Aldadex.Actor.View
{
    /// <summary>
    /// Converts the list position into a paper number before applying it.
    /// </summary>
    class PaperSizeListActor : AldadexSelectEditableActor
    {
        protected override bool OnRun(Talretec.Controls.RunEventArgs args)
        {
            AldadexFrame frame = AldadexApp.Instance.Current;
            if (frame == null)
                return false;

            TalretecParameterSet set = new TalretecParameterSet(1035);
            if (set == null)
                return false;

            // A sender that is not ISelectEditable throws here, because the cast result is
            // dereferenced directly.
            int paperNumber = AldadexPageDef.PaperNumberList.GetPaperNumber((args.Sender as Talretec.Controls.Widgets.ISelectEditable).SelectedIndex);
            set.SetUInt(16392, 9, paperNumber);

            bool rtn = true;
            // With no action id, true is returned and nothing is applied.
            if(ActionId != -1)
                rtn = frame.ExecuteSetAction(ActionId, set);

            if(set != null)
            {
                set.Dispose(); set = null;
            }

            return rtn;
        }
    }
}
