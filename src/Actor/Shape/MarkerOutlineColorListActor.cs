/*
 * Adds no members; all behaviour comes from OutlineColorListActor unchanged.
 */
namespace Hcl.Actor.Shape
{
    class MarkerOutlineColorListActor : OutlineColorListActor
    {
    }
}
