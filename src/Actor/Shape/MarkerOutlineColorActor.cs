/*
 * Adds no members; all behaviour comes from OutlineColorActor unchanged.
 */
namespace Hcl.Actor.Shape
{
    class MarkerOutlineColorActor : OutlineColorActor
    {
    }
}
