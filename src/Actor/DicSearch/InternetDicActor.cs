/*
 * Passes the committed search-box text to the manager's web dictionary search; fails only without
 * run arguments.
 */
namespace Hcl.Actor.DicSearch
{
    class InternetDicActor : DicSearchActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            dicCtrl.DicManager.SearchWebDic(searchWordComboEditable.Text);

            return true;
        }
    }
}
