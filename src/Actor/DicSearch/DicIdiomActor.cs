using Hnc.Office.Controls.Widgets;

namespace Hcl.Actor.DicSearch
{
    class DicIdiomActor : DicSearchActor
    {
        /// <summary>
        /// Toggles the DicIdiom view-state flag, then re-runs the current word in the selected
        /// dictionary so the change shows.
        /// </summary>
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            DicCtrlViewStyle state = (DicCtrlViewStyle)dicCtrl.DicManager.GetCheckState();

            if (((int)state & (int)DicCtrlViewStyle.DicIdiom) != (int)DicCtrlViewStyle.DicIdiom)
            {
                dicCtrl.DicManager.SetCheckState((int)state | (int)DicCtrlViewStyle.DicIdiom);
            }
            else
            {
                dicCtrl.DicManager.SetCheckState((int)state & ~(int)DicCtrlViewStyle.DicIdiom);
            }

            SearchKeyword(selectDicComboEditable.Text, searchWordCombo.EditingText);

            return true;
        }
    }
}
