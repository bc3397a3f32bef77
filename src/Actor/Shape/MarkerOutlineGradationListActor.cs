/*
 * Keeps all inherited behaviour, only switching ParameterType to HCL_SMARTPALETTE_MARKER when
 * constructed.
 */
using HclAppModule;

namespace Hcl.Actor.Shape
{
    class MarkerOutlineGradationListActor : OutlineGradationListActor
    {
        public MarkerOutlineGradationListActor()
        {
            ParameterType = HclAppModule.ParameterType.HCL_SMARTPALETTE_MARKER;
        }
    }
}
