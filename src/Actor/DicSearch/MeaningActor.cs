using Hnc.Office.Controls.Widgets;

namespace Hcl.Actor.DicSearch
{
    class MeaningActor : DicSearchActor
    {
        /// <summary>
        /// Toggles the Meaning view-state flag, then re-runs the current word in the selected
        /// dictionary so the change shows.
        /// </summary>
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            DicCtrlViewStyle state = (DicCtrlViewStyle)dicCtrl.DicManager.GetCheckState();

            if (((int)state & (int)DicCtrlViewStyle.Meaning) != (int)DicCtrlViewStyle.Meaning)
            {
                dicCtrl.DicManager.SetCheckState((int)state | (int)DicCtrlViewStyle.Meaning);
            }
            else
            {
                dicCtrl.DicManager.SetCheckState((int)state & ~(int)DicCtrlViewStyle.Meaning);
            }

            SearchKeyword(selectDicComboEditable.Text, searchWordCombo.EditingText);

            return true;
        }
    }
}
