using Hnc.Office.Controls.Widgets;

namespace Hcl.Actor.DicSearch
{
    class DerivativeActor : DicSearchActor
    {
        /// <summary>
        /// Toggles view-state bit 16, then re-runs the current word in the selected dictionary so
        /// the change shows.
        /// </summary>
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            DicCtrlViewStyle state = (DicCtrlViewStyle)dicCtrl.DicManager.GetCheckState();

            if (((int)state & 16) != 16)
            {
                dicCtrl.DicManager.SetCheckState((int)state | 16);
            }
            else
            {
                dicCtrl.DicManager.SetCheckState((int)state & ~16);
            }

            SearchKeyword(selectDicComboEditable.Text, searchWordCombo.EditingText);

            return true;
        }
    }
}
