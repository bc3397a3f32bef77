/*
 * Runs the actor's action on the current frame with a new empty parameter set and returns the
 * action's result. It returns false when no frame is open or the frame cannot create the action.
 */
using System.Windows.Controls;

using Hnc.Controls;

using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class CellHatchNoneActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame hclFrame = HclApp.Instance.Current;
            if (hclFrame == null)
            {
                return false;
            }

            HncAction action = hclFrame.CreateAction(this.ActionId);
            if (action == null)
            {
                return false;
            }

            HncParameterSet set = new HncParameterSet(0);
            bool result = action.Execute(set);

            // The set and the action are disposed after Execute whatever it returned, so both are
            // released before the result is passed back.
            set.Dispose();
            set = null;

            action.Dispose();
            action = null;

            return result;
        }
    }
}
