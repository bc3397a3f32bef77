/*
 * Takes a rows-by-columns pick from a grid widget and runs the frame's action with both counts in
 * a new parameter set. A missing sender, frame or action, or a zero count, returns false.
 */
using Hnc.Controls.Widgets;
using HncParameterSetModule;

namespace Hcl.Actor.View
{
    class SelectMultiplePagesActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            RowCol rowCol = args.Sender as RowCol;
            if (rowCol == null)
                return false;

            // Either count being zero, as in a 0 by 3 pick, stops here.
            if (rowCol.RowCount == 0 || rowCol.ColCount == 0)
                return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            HncAction action = frame.CreateAction(ActionId);
            if (action == null)
                return false;

            HncParameterSet set = new HncParameterSet(2150);
            if (set == null)
            {
                action.Dispose(); action = null;
                return false;
            }

            // A 2 by 3 pick stores 2 as the row count and 3 as the column count.
            set.SetUInt(28672, 9, rowCol.RowCount);
            set.SetUInt(28673, 9, rowCol.ColCount);

            bool rtn = action.Execute(set);

            if(set != null)
            {
                set.Dispose(); set = null;
            }
            if(action != null)
            {
                action.Dispose(); action = null;
            }

            return rtn;
        }
    }
}
