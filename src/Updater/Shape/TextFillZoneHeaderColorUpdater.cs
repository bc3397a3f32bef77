/*
 * Supplies the text box fill color for a zone header by reading the current frame's
 * TextBoxFillInfo parameter set and converting it with ParameterSetUtil.ToColorInfo. The set is
 * disposed right after conversion, and null is returned when the frame, helper or set is missing.
 */
namespace Hcl.Updater.Shape
{
    using Hnc.Controls;
    using Hnc.Controls.Widgets;
    using HclEngineWrapper;
    using HncParameterSetModule;
    using Hnc.Office.Util;

    class TextFillZoneHeaderColorUpdater : ZoneHeaderColorBaseUpdater
    {
        protected override Hnc.Controls.Widgets.ColorInfo GetColorInfo()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (null == frame)
                return null;
            HclAppModule.UIHelper helper = frame.GetUIHelper();
            if (null == helper)
                return null;

            Hnc.Controls.Widgets.ColorInfo colorInfo = null;
            HncParameterSetModule.HncParameterSet set = helper.GetParameterSet(HclAppModule.ParameterType.TextBoxFillInfo, -1, -1);
            if ( null != set )
            {
                colorInfo = ParameterSetUtil.ToColorInfo(set);
                // Only the converted ColorInfo leaves the method; the parameter set itself is
                // released here.
                set.Dispose();
                set = null;
            }
            return colorInfo;
        }
    }
}
