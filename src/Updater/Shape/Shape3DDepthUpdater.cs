/*
 * Enables a 3D depth widget only while the UI helper reports no selected chart form, that is, -1.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HclAppModule;

namespace Hcl.Updater.Shape
{
    class Shape3DDepthUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            // With no widget, frame or helper the widget's enabled state is left unchanged.
            if (null == widget)
                return;

            HclFrame curFrame = HclApp.Instance.Current;
            if (curFrame == null)
                return;

            UIHelper helper = curFrame.GetUIHelper();
            if (null == helper)
                return;

            (widget as Hnc.Controls.Views.View).IsEnabled = (helper.GetSelectedChartForm() == -1);
        }
    }
}
