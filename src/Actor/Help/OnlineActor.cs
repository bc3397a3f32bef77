/*
 * Runs OfficeUtil.DoOnline on the shared control engine and always reports success.
 */
using Hnc.Controls;
using Hnc.Office.Util;

namespace Hcl.Actor.Help
{
    internal class OnlineActor : HclActors.HclFrameActor
    {
        
        protected override bool OnRun(RunEventArgs args)
        {
            OfficeUtil.DoOnline(HclApp.ControlEngine);
            return true;
        }

    }
}
