/*
 * Applies a number format picked in a combo to the current cell selection. It loads the default
 * cell-format set from the action, and when the set contains a number subset it writes the
 * document's default format string for the selected index together with criteria flags. The set is
 * then executed. The action is released on every path.
 */
using Hnc.Controls;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    class CellFormatComboActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            HncParameterSetModule.HncAction action = frame.CreateAction(53889);
            if (action == null)
                return false;

            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(ParameterSetCommon.HC_PST_FORMAT_CELL);
            if (set == null)
            {
                action.Dispose();
                action = null;
                return false;
            }

            // Without defaults from the action, the set and the action are released and nothing is
            // applied.
            if (action.GetDefault(set) == false)
            {
                if (set != null)
                {
                    set.Dispose();
                    set = null;
                }
                action.Dispose();
                action = null;
                return false;
            }

            // If there is no number subset, the default set is executed unchanged.
            HncParameterSetModule.HncParameterSet numberSet = set.GetItemSet(ParameterSetCommon.HC_ATT_FORMAT_CELL_NUMBER);
            //셀 서식(가로 정렬 '같은 방식' 설정 시 왼쪽 정렬되면서 기본 값 설정됨)
            if (numberSet != null)
            {
                // The selected index of the sending list decides which default format string is
                // used; a sender without one aborts the run.
                Hnc.Controls.Widgets.ISelectEditable editable = args.Sender as Hnc.Controls.Widgets.ISelectEditable;
                if (editable == null)
                {
                    if (set != null)
                    {
                        set.Dispose();
                        set = null;
                    }
                    action.Dispose();
                    action = null;
                    return false;
                }

                HclAppModule.HclDocProxy doc = Hcl.HclApp.Instance.Current.DocProxy;
                if (doc == null)
                {
                    if (set != null)
                    {
                        set.Dispose();
                        set = null;
                    }
                    action.Dispose();
                    action = null;
                    return false;
                }

                string defValueFormat = "";
                // The document proxy maps the selected list index to a format string, which is
                // written as the number format code below.
                defValueFormat = doc.GetDefValueFormat(editable.SelectedIndex);

                set.SetInt(ParameterSetCommon.HC_ATT_FORMAT_CELL_UI_CRITERIA, 2, 1);
                numberSet.SetInt(ParameterSetId.MSO_ATT_NUM_AUTO_CRITERIA, 2, 1);
                numberSet.SetString(ParameterSetId.MSO_ATT_NUM_STRCODE, defValueFormat);
            }

            // A successful run releases the set and then the action; either way the result of
            // Execute is what is returned.
            bool retVal = action.Execute(set);
            if (retVal == true)
            {
                if (set != null)
                {
                    set.Dispose();
                    set = null;
                }
            }
            else
            {
                action.Dispose();
                action = null;
                return false;
            }

            action.Dispose();
            action = null;
            return true;
        }
    }
}
