/*
 * Adds no members; all behaviour comes from HclParamActor unchanged.
 */
namespace Hcl.Actor.View
{
    class ShowWorkspacesActor : HclParamActor
    {
    }
}
