/*
 * Calls Copy on the result control; fails only when run arguments are missing.
 */
namespace Hcl.Actor.DicSearch
{
    class DicCtrlCopyActor : DicSearchActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            dicCtrl.Copy();

            return true;
        }
    }
}
