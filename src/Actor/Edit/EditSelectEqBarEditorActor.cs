/*
 * Declares no members and takes all its behaviour from HclAppModuleActor.
 */
namespace Hcl.Actor.Edit
{
    class EditSelectEqBarEditorActor : HclAppModuleActor
    {
    }
}
