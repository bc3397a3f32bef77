/*
 * Turns the number editor's value into a parameter set with the actor's SetId, storing the ratio
 * in a single field.
 */
using Hcl.Define;
using HncParameterSetModule;

namespace Hcl.Actor.View
{
    class PreviewRatioActor : HclActors.HclNumberEditableActor
    {
        protected override HncParameterSet OnGetParameterSet(double value)
        {
            HncParameterSet set = new HncParameterSet(SetId);
            // The ratio is truncated toward zero, so 99.9 becomes 99.
            set.SetUInt(16387, 9, (int)value);

            return set;
        }
    }
}
