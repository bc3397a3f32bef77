using Hnc.Controls;
using HclAppModule;

namespace Hcl.Actor
{
    /// <summary>
    /// An actor that runs on a document's marker.
    /// </summary>
    public interface IHclActor : IActor
    {
        HclMarker Marker { get; set; }
    }
}
