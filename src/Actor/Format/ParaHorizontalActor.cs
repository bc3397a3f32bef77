/*
 * Turns the selected index of an editable combo into a value in item 16385 of the selected
 * objects' format set, then executes the actor's action with that set. The mapping depends on item
 * 16517 of the same set: the value 1 selects a seven-entry table, and the values 8 and 16 select a
 * three-entry table in reverse order. A missing frame, helper or set returns false.
 */
using System.Windows.Controls;

using Hnc.Controls;

using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class ParaHorizontalActor : HclSelectEditableActor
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

            // -1 stands for a set without item 16517, and it matches neither branch below.
            int chartForm = -1;
            if (formatSet.ItemExist(16517))
            {
                chartForm = formatSet.GetInt(16517);
            }

            var combo = (args.Sender as Hnc.Controls.Widgets.ISelectEditable);
            int paramValue = 0;

            // For example, when item 16517 is 1, index 4 maps to 6 and index 6 maps to 9. The
            // values 5 and 7 are never produced.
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
                    case 3:
                        paramValue = 4;
                        break;
                    case 4:
                        paramValue = 6;
                        break;
                    case 5:
                        paramValue = 8;
                        break;
                    case 6:
                        paramValue = 9;
                        break;
                    default:
                        // An index outside 0 to 6 returns without executing anything.
                        return false;
                }
            }
            else if (chartForm == 8 ||
                     chartForm == 16)
            {
                // This table runs backwards: index 0 gives 4 and index 2 gives 2.
                switch (combo.SelectedIndex)
                {
                    case 0:
                        paramValue = 4;
                        break;
                    case 1:
                        paramValue = 3;
                        break;
                    case 2:
                        paramValue = 2;
                        break;
                    default:
                        return false;
                }
            }

            // When item 16517 is missing or holds any other value, no switch runs and 0 is
            // written.
            formatSet.SetUInt(16385, 4, paramValue);
            return hclFrame.ExecuteSetAction(this.ActionId, formatSet);
        }
    }
}
