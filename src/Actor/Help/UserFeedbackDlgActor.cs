/*
 * Shows the user feedback dialog with a new parameter set whose string item 0 holds the fourth
 * entry of the UI helper's product info. It returns false without showing anything when no frame
 * or helper exists.
 */
using Hnc.Controls;
using Hnc.Office.Dlg;
using HncParameterSetModule;

namespace Hcl.Actor.Help
{
    internal class UserFeedbackDlgActor : HclActors.HclFrameActor
    {
        
        protected override bool OnRun(RunEventArgs args)
        {
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
			{
                return false;
			}

            HclAppModule.UIHelper helper = frame.GetUIHelper();
            if(helper == null)
            {
                return false;
            }
            
            string[] productInfo = helper.GetProductInfo();
			using (UserFeedbackDlg dlg = new UserFeedbackDlg(HclApp.ControlEngine))
			{
                dlg.Set = new HncParameterSet(0);
                // productInfo needs at least four entries, or this indexing throws.
                dlg.Set.SetString(0, productInfo[3]);
				dlg.ShowDialog();
			}            

            return true;
        }
        
    }
}
