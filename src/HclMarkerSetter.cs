/*
 * Returns the current frame's marker as the default marker, or null when no frame is current.
 */
using HclMarker = HclAppModule.HclMarker;

namespace Hcl
{
    internal class HclMarkerSetter : HclDlgMarkerSetter
    {
        protected override HclMarker GetDefaultMarker()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null) return null;
            return frame.FrameProxy.GetMarker();
        }
    }
}
