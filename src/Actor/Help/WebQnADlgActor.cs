/*
 * Shows the web Q&A dialog modally, disposes it when it closes, and always returns true.
 */
using Hnc.Controls;
using Hnc.Office.Dlg;

namespace Hcl.Actor.Help
{
    internal class WebQnADlgActor : HclActors.HclFrameActor
    {
        
        protected override bool OnRun(RunEventArgs args)
        {
            using (WebQnADlg dlg = new WebQnADlg(HclApp.ControlEngine))
            {
		        dlg.ShowDialog();

            }
            return true;
        }

    }
}
