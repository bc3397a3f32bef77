using Hnc.Office.Controls.Widgets;

namespace Hcl.Actor.DicSearch
{
    class ChangeTypeActor : DicSearchActor
    {
        /// <summary>
        /// Toggles the ChangeType view-state flag, then re-runs the current word in the selected
        /// dictionary so the change shows.
        /// </summary>
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            DicCtrlViewStyle state = (DicCtrlViewStyle)dicCtrl.DicManager.GetCheckState();

            if (((int)state & (int)DicCtrlViewStyle.ChangeType) != (int)DicCtrlViewStyle.ChangeType)
            {
                dicCtrl.DicManager.SetCheckState((int)state | (int)DicCtrlViewStyle.ChangeType);
            }
            else
            {
                dicCtrl.DicManager.SetCheckState((int)state & ~(int)DicCtrlViewStyle.ChangeType);
            }

            SearchKeyword(selectDicComboEditable.Text, searchWordCombo.EditingText);

            return true;
        }
    }
}
