using AldadexAppModule;

namespace Aldadex.Actor.Shape
{
    /// <summary>
    /// Differs from its base only in tagging its parameters as marker smart-palette entries.
    /// </summary>
    class MarkerOutlineGradationListActor : OutlineGradationListActor
    {
        public MarkerOutlineGradationListActor()
        {
            ParameterType = AldadexAppModule.ParameterType.ALDADEX_SMARTPALETTE_MARKER;
        }
    }
}
