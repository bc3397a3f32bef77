/*
 * Calls SaveDocument(2u) on the current frame, where SaveActor passes 1u; fails when no frame is
 * current.
 */
using static Hcl.Define.HclDef;
using Hnc.Controls;

namespace Hcl.Actor.File
{
    class SaveAsDlgActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;
            
            return frame.SaveDocument(2u);
        }
    }
}
