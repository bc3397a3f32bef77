/*
 * When a dictionary is picked, runs the shared userKeyword again in that dictionary only. With no
 * selection or no stored word, nothing is searched; it always returns true.
 */
using System;

namespace Hcl.Actor.DicSearch
{
    class SelectDicActor : DicSearchActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            int selectedIndex = selectDicCombo.SelectedIndex;
            string keyword = userKeyword;

            if (0 <= selectedIndex && keyword != "" && !String.IsNullOrEmpty(keyword))
            {
                SearchKeyword(selectDicComboEditable.Text, keyword);
            }
            

            return true;
        }
    }
}
