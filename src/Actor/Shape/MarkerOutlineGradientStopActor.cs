namespace Hcl.Actor.Shape
{
    /// <summary>
    /// Adds no members, so every behaviour comes from ObjectPropertyActors.ZL.OutlineGradientStopActor unchanged.
    /// </summary>
    class MarkerOutlineGradientStopActor : ObjectPropertyActors.ZL.OutlineGradientStopActor
    {
    }
}
