/*
 * Asks the file manager for a new document in FAMILY_OFFICE mode and returns its result.
 */
using static Hcl.Define.HclDef;
using Hnc.Controls;

namespace Hcl.Actor.File
{
    class NewActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            return HclFileManager.Instance.NewDocument(FrameMode.FAMILY_OFFICE);
        }
    }
}
