using Hnc.Office.Controls.Widgets;

namespace Hcl.Actor.DicSearch
{
    class ExamSentenceActor : DicSearchActor
    {
        /// <summary>
        /// Toggles the ExamSentence view-state flag, then re-runs the current word in the selected
        /// dictionary so the change shows.
        /// </summary>
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            DicCtrlViewStyle state = (DicCtrlViewStyle)dicCtrl.DicManager.GetCheckState();

            if (((int)state & (int)DicCtrlViewStyle.ExamSentence) != (int)DicCtrlViewStyle.ExamSentence)
            {
                dicCtrl.DicManager.SetCheckState((int)state | (int)DicCtrlViewStyle.ExamSentence);
            }
            else
            {
                dicCtrl.DicManager.SetCheckState((int)state & ~(int)DicCtrlViewStyle.ExamSentence);
            }

            SearchKeyword(selectDicComboEditable.Text, searchWordCombo.EditingText);

            return true;
        }
    }
}
