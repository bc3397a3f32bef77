/*
 * Declares no members and takes all its behaviour from HclAppModuleActor.
 */
using static Hcl.Define.HclDef;
using Hcl.Actor;

namespace Hcl.Actor.Edit
{
    class OlePropertyDlgActor : HclAppModuleActor
    {
    }
}
