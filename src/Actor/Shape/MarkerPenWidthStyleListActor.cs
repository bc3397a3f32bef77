/*
 * Turns an entered number into a parameter set holding it as a float.
 */
namespace Hcl.Actor.Shape
{
    class MarkerPenWidthStyleListActor : HclActors.HclNumberEditableActor
    {
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(double value)
        {
            HncParameterSetModule.HncParameterSet outlineSet = new HncParameterSetModule.HncParameterSet(40963);
            // Convert.ToSingle narrows the double, dropping precision beyond about seven
            // significant digits.
            outlineSet.SetFloat(40961, 10, System.Convert.ToSingle(value));
            return outlineSet;
        }
    }
}
