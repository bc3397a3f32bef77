/*
 * Adds nothing, so it runs exactly like OpenDlgActor.
 */
using static Hcl.Define.HclDef;
using Hnc.Controls;

namespace Hcl.Actor.File
{
    class RecentFileActor : OpenDlgActor
    {
    }
}
