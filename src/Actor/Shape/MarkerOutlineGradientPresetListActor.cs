/*
 * Adds no members; all behaviour comes from OutlineGradientPresetListActor unchanged.
 */
namespace Hcl.Actor.Shape
{
    class MarkerOutlineGradientPresetListActor : OutlineGradientPresetListActor
    {
    }
}
