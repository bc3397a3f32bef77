using Hnc.Office.Controls.Widgets;

namespace Hcl.Actor.DicSearch
{
    class DicCtrlReferenceActor : DicSearchActor
    {
        /// <summary>
        /// Toggles the Reference view-state flag, then re-runs the current word in the selected
        /// dictionary so the change shows.
        /// </summary>
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            DicCtrlViewStyle state = (DicCtrlViewStyle)dicCtrl.DicManager.GetCheckState();

            if (((int)state & (int)DicCtrlViewStyle.Reference) != (int)DicCtrlViewStyle.Reference)
            {
                dicCtrl.DicManager.SetCheckState((int)state | (int)DicCtrlViewStyle.Reference);
            }
            else
            {
                dicCtrl.DicManager.SetCheckState((int)state & ~(int)DicCtrlViewStyle.Reference);
            }

            SearchKeyword(selectDicComboEditable.Text, searchWordCombo.EditingText);

            return true;
        }
    }
}
