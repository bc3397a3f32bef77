/*
 * Binds the HclColorPickerActor base to 107u, the value CellHatchColorDefaultActor also passes.
 */
using Hnc.Controls;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class CellHatchColorListActor : HclColorPickerActor
    {
        public CellHatchColorListActor()
            : base(107u)
        {
        }
    }
}
