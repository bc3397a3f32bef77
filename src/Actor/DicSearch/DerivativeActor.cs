using Hnc.Office.Controls.Widgets;

namespace Hcl.Actor.DicSearch
{
    class DerivativeActor : DicSearchActor
    {
        /// <summary>
        /// Toggles the Derivative view-state flag, then re-runs the current word in the selected
        /// dictionary so the change shows.
        /// </summary>
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            DicCtrlViewStyle state = (DicCtrlViewStyle)dicCtrl.DicManager.GetCheckState();

            if (((int)state & (int)DicCtrlViewStyle.Derivative) != (int)DicCtrlViewStyle.Derivative)
            {
                dicCtrl.DicManager.SetCheckState((int)state | (int)DicCtrlViewStyle.Derivative);
            }
            else
            {
                dicCtrl.DicManager.SetCheckState((int)state & ~(int)DicCtrlViewStyle.Derivative);
            }

            SearchKeyword(selectDicComboEditable.Text, searchWordCombo.EditingText);

            return true;
        }
    }
}
