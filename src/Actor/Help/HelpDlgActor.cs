/*
 * Opens help through OfficeUtil.DoHelp on the shared control engine and always reports success.
 */
using Hnc.Controls;
using Hnc.Office.Util;

namespace Hcl.Actor.Help
{
    internal class HelpDlgActor : HclActors.HclFrameActor
    {
        
        protected override bool OnRun(RunEventArgs args)
        {
            OfficeUtil.DoHelp(HclApp.ControlEngine);
            return true;
        }

    }
}
