namespace Hcl.Actor.Shape
{
    /// <summary>
    /// Adds no members, so every behaviour comes from ObjectPropertyActors.ZL.OutlineGradientBrushAngleActor unchanged.
    /// </summary>
    class MarkerOutlineGradientBrushAngleActor : ObjectPropertyActors.ZL.OutlineGradientBrushAngleActor
    {
    }
}
