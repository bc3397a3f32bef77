/*
 * Sends the caption chosen in a combo to the current frame as the text of a new action's parameter
 * set. When the caption equals the localized IDS_PageOther string, the PageSetupDlg actor runs
 * instead and its result is returned.
 */
using Hnc.Controls.Widgets;
using HncParameterSetModule;

namespace Hcl.Actor.View
{
    class PreviewHeightComboActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            Combo combo = args.Sender as Combo;
            // The caption text itself, not the index, is what the action receives.
            string value = combo.GetItemAt(combo.SelectedIndex).Caption;
            string strOther = HclApp.StringManager.GetString("IDS_PageOther");
            if (strOther.CompareTo(value) == 0)
            {
                return HclApp.ActorManager.Run("PageSetupDlg", this.Marker);
            }

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            HncParameterSet set = null;

            // The action is created before the set, so the failure branch below must dispose it.
            HncAction action = frame.CreateAction(this.ActionId);
            if (action == null)
                return false;

            set = new HncParameterSet(0);   // 0 == HncDef.PID_NULL;
            if (set == null)
            {
                action.Dispose(); action = null;
                return false;
            }

            set.SetString(28420, value);

            bool rtn = action.Execute(set);

            if (set != null)
            {
                set.Dispose(); set = null;
            }

            if (action != null)
            {
                action.Dispose(); action = null;
            }

            return rtn;
        }
    }
}
