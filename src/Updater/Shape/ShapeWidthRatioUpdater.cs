/*
 * Updates a width-ratio spin through the base number updater, then caps the spin's maximum from
 * the width of the first selected shape.
 */
using HclAppModule;
using Hnc.Controls.Widgets;
using System;

namespace Hcl.Updater.Shape
{
    class ShapeWidthRatioUpdater : HclNumberEditableUpdater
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
            // width * 100); a width of 3600175.6 gives 1000.
            if (spin.Value == 100d)
            {
                float shapeWidth = uiHelper.GetFirstShapeWidth();
                spin.Max = System.Math.Truncate((36001756.0f / shapeWidth * 100f));
            }
        }
    }
}
