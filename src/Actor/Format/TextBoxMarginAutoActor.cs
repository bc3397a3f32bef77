/*
 * Writes 1 or 0 to item 16512 of the selected objects' format set from the sender's checked state,
 * then executes the actor's action with that set. A missing frame, helper or set returns false.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class TextBoxMarginAutoActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame hclFrame = HclApp.Instance.Current;
            if (hclFrame == null)
            {
                return false;
            }

            var uiHelper = hclFrame.GetUIHelper();
            if (uiHelper == null)
            {
                return false;
            }

            HncParameterSet formatSet = uiHelper.GetObjectsFormatSet();
            if (formatSet == null)
            {
                return false;
            }

            // Only a checked state of true gives 1. Both false and an indeterminate null give 0.
            int autoMargin = ((args.Sender as ICheckable).IsChecked == true) ? 1 : 0;
            formatSet.SetUInt(16512, 4, autoMargin);

            return hclFrame.ExecuteSetAction(this.ActionId, formatSet);
        }
    }
}
