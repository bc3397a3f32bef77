/*
 * Adds no members; all behaviour comes from SaveNetfficeDlgActor unchanged.
 */
namespace Hcl.Actor.Tool
{
    class SaveNetfficeDlgMenuActor : SaveNetfficeDlgActor
    {
    }
}
