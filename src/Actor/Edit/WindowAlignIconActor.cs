/*
 * Declares no members and takes all its behaviour from HclAppModuleActor.
 */
namespace Hcl.Actor.Edit
{
    internal class WindowAlignIconActor : HclAppModuleActor
    {
    }
}
