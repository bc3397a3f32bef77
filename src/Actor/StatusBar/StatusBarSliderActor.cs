/*
 * Executes action 53716 on the current frame with a set of ID 1081. The set is filled first with
 * the action's defaults and then with the slider's value in item 16385. It returns false for a
 * missing frame, a sender that is not a Slider, or an action that cannot be created; otherwise it
 * returns the action's result.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;

using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.StatusBar
{
    internal class StatusBarSliderActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame hclFrame = HclApp.Instance.Current;
            if (hclFrame == null)
            {
                return false;
            }

            Slider slider = (args.Sender as Slider);
            if (slider == null)
            {
                return false;
            }

            HncAction action = hclFrame.CreateAction(53716);
            if (action == null)
            {
                return false;
            }

            HncParameterSet set = new HncParameterSet(1081);
            // Defaults are loaded first, so the two SetUInt calls below replace only their own
            // items.
            action.GetDefault(set);
            set.SetUInt(16388, 6, 9);
            // The cast truncates, so a slider value of 87.6 is sent as 87.
            set.SetUInt(16385, 9, (int)slider.Value);
            bool result = action.Execute(set);

            set.Dispose();
            set = null;
            action.Dispose();
            action = null;

            return result;
        }
    }
}
