/*
 * Calls the file manager's OpenDocument with null and 0 and returns its result.
 */
using Hnc.Controls;

namespace Hcl.Actor.File
{
    class OpenDlgActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            return HclFileManager.Instance.OpenDocument(null, 0);

        }
    }
}
