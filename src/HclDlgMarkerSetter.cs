using Hnc.Controls;
using Hcl.Actor;
using HclMarker = HclAppModule.HclMarker;

namespace Hcl
{
    /// <summary>
    /// Gives each actor the marker it was run with, or the default marker when it was run with none.
    /// </summary>
    internal class HclDlgMarkerSetter : Hnc.Controls.Manager.IMarkerSetter
    {
        public void SetMarker(IActor actor, object marker)
        {
            IHclActor hclActor = actor as IHclActor;
            if (hclActor == null)
                return;

            hclActor.Marker = (marker as HclMarker) ?? GetDefaultMarker();
        }

        protected virtual HclMarker GetDefaultMarker()
        {
            return HclDlgApp.CurrentMarker;
        }
    }
}
