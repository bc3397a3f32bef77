namespace Hcl.Actor.Shape
{
    /// <summary>
    /// Adds no members, so every behaviour comes from OutlineGradientStopActor unchanged.
    /// </summary>
    class MarkerOutlineGradientStopActor : OutlineGradientStopActor
    {
    }
}
