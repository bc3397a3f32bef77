/*
 * Opens the home page through OfficeUtil.DoHomepage on the shared control engine and always
 * returns true.
 */
using Hnc.Controls;
using Hnc.Office.Util;

namespace Hcl.Actor.Help 
{
    internal class HomepageActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
			OfficeUtil.DoHomepage(HclApp.ControlEngine);
			return true;
        }
    }
}
