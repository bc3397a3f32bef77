/*
 * Hatch list updater whose selected index is the UI helper's marker hatch brush index, or -1 when
 * no current frame or helper exists.
 */
using HclEngineWrapper;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Shape
{
    class MarkerFillHatchListUpdater : FillHatchListUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (null == frame)
                return -1;

            HclAppModule.UIHelper helper = frame.GetUIHelper();
            if (null == helper)
                return -1;

            return helper.GetMarkerHatchBrushIndex();
        }
    }
}
