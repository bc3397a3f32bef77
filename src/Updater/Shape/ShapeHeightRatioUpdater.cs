/*
 * Updates a height-ratio spin through the base number updater, then caps the spin's maximum from
 * the height of the first selected shape.
 */
using HclAppModule;
using Hnc.Controls.Widgets;
using System;

namespace Hcl.Updater.Shape
{
    class ShapeHeightRatioUpdater : HclNumberEditableUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            if ((widget as Hnc.Controls.Widgets.INumberEditable) == null)
                return;

            Spin spin = widget as Spin;
            if (spin == null)
                return;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            base.OnUpdate(widget, flag);

            // The cap is applied only when the value is exactly 100. Max is Truncate(36001756 /
            // height * 100); a height of 360017.56 gives 10000.
            if (spin.Value == 100d)
            {
                float shapeHeight = uiHelper.GetFirstShapeHeight();
                spin.Max = System.Math.Truncate((36001756.0f / shapeHeight * 100f));
            }
        }
    }
}
