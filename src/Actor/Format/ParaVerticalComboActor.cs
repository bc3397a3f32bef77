/*
 * Turns the selected index of an editable combo into a value in item 16386 of the selected
 * objects' format set, then executes the actor's action with that set. Item 16517 selects the
 * table: the value 1 maps indexes 0 to 2 onto 1 to 3, and the values 8 and 16 use a seven-entry
 * table. An index outside the chosen table returns false without executing.
 */
using Hnc.Controls;

using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class ParaVerticalComboActor : HclSelectEditableActor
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
            if (formatSet == null)
            {
                return false;
            }

            // -1 stands for a set without item 16517, so that case skips both tables.
            int chartForm = -1;
            if (formatSet.ItemExist(16517))
            {
                chartForm = formatSet.GetInt(16517);
            }

            var combo = (args.Sender as Hnc.Controls.Widgets.ISelectEditable);
            int paramValue = 0;

            if (chartForm == 1)
            {
                switch (combo.SelectedIndex)
                {
                    case 0:
                        paramValue = 1;
                        break;
                    case 1:
                        paramValue = 2;
                        break;
                    case 2:
                        paramValue = 3;
                        break;
                    default:
                        return false;
                }
            }
            else if (chartForm == 8 ||
                     chartForm == 16)
            {
                // Indexes 0 and 1 both give 1, and later entries skip values. For example, index 4
                // gives 5 and index 6 gives 8.
                switch (combo.SelectedIndex)
                {
                    case 0:
                    case 1:
                        paramValue = 1;
                        break;
                    case 2:
                        paramValue = 2;
                        break;
                    case 3:
                        paramValue = 3;
                        break;
                    case 4:
                        paramValue = 5;
                        break;
                    case 5:
                        paramValue = 7;
                        break;
                    case 6:
                        paramValue = 8;
                        break;
                    default:
                        return false;
                }
            }

            // For any value of item 16517 other than 1, 8 or 16, 0 is written here.
            formatSet.SetUInt(16386, 4, paramValue);
            return hclFrame.ExecuteSetAction(this.ActionId, formatSet);
        }
    }
}
