namespace Hcl.Actor.Shape
{
    /// <summary>
    /// Adds no members, so every behaviour comes from OutlineGradientBrushAngleActor unchanged.
    /// </summary>
    class MarkerOutlineGradientBrushAngleActor : OutlineGradientBrushAngleActor
    {
    }
}
