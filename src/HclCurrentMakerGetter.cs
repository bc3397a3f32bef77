/*
 * Returns the marker from the current item's frame proxy, or null when the application has no
 * current item.
 */
using HclAppModule;

namespace Hcl
{
    public class HclCurrentMakerGetter : ICurrentMakerGetter
    {
        public HclMarker GetCurrentMarker()
        {
            if (HclApp.Instance.Current != null)
                return HclApp.Instance.Current.FrameProxy.GetMarker();
            return null;
        }
    }
}
