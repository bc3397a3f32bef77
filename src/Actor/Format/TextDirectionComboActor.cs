/*
 * Writes a direction value into item 16517 and executes the actor's action with it. When the UI
 * helper reports no selected chart form (-1), the combo index is mapped to 1, 8 or 16 and written
 * into the selected objects' format set. Otherwise a new set with ID 32831 carries the raw combo
 * index.
 */
using System.Windows.Controls;

using Hnc.Controls;

using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class TextDirectionComboActor : HclSelectEditableActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame hclFrame = HclApp.Instance.Current;
            if (hclFrame == null)
            {
                return false;
            }

            HclAppModule.UIHelper uiHelper = hclFrame.GetUIHelper();
            if (uiHelper == null)
            {
                return false;
            }

            HncParameterSet formatSet = uiHelper.GetObjectsFormatSet();
            int direction = 0;

            var combo = (args.Sender as Hnc.Controls.Widgets.Combo);
            if (uiHelper.GetSelectedChartForm() == -1)
            {
                if (formatSet == null)
                {
                    return false;
                }

                switch (combo.SelectedIndex)
                {
                    case 0:
                        direction = 1;
                        break;
                    case 1:
                        direction = 8;
                        break;
                    case 2:
                        direction = 16;
                        break;
                    // An index outside 0 to 2 falls back to 1, the same value as index 0.
                    default:
                        direction = 1;
                        break;
                }
            }
            else
            {
                // The format set fetched above is replaced here, so a null from
                // GetObjectsFormatSet only stops the -1 branch.
                formatSet = new HncParameterSet(32831);
                direction = combo.SelectedIndex;
            }

            formatSet.SetUInt(16517, 4, direction);
            bool result = hclFrame.ExecuteSetAction(this.ActionId, formatSet);

            // This disposes the set created in the else branch, which is identified by its ID
            // 32831.
            if (formatSet.GetSetID() == 32831 &&
                formatSet != null)
            {
                formatSet.Dispose();
                formatSet = null;
            }

            return result;
        }
    }
}
