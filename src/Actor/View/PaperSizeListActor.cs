/*
 * Applies the paper size chosen in a list by storing the matching paper number in a new parameter
 * set and running the frame's action with it.
 */
using Hcl.Define;
using Hnc.Controls.Widgets;
using HncParameterSetModule;

namespace Hcl.Actor.View
{
    class PaperSizeListActor : HclSelectEditableActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            HncParameterSet set = new HncParameterSet(1035);
            if (set == null)
                return false;

            // The list position is translated through HclPageDef.PaperNumberList, not stored
            // directly.
            int paperNumber = HclPageDef.PaperNumberList.GetPaperNumber((args.Sender as Hnc.Controls.Widgets.ISelectEditable).SelectedIndex);
            set.SetUInt(16392, 9, paperNumber);

            bool rtn = true;
            // ActionId -1 skips the action and still reports true.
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
