/*
 * Calls the file manager's ConvertPdfToOffice with null and 0 and returns its result.
 */
using Hnc.Controls;

namespace Hcl.Actor.File
{
    class ConvertPDFToOfficeDlgActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            return HclFileManager.Instance.ConvertPdfToOffice(null, 0);
        }
    }
}
