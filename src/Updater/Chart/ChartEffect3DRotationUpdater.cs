/*
 * Loads the chart area's 3D rotation settings into controls inside a Linear panel. The area
 * parameter set comes from the current frame's UIHelper, and its rotation child set supplies the
 * values. Both sets are disposed at the end. Each control is found by id under the panel, and a
 * control that is not found is skipped. When the child set is missing, the parent set is released
 * and no control is changed.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;
using Hnc.Controls;

namespace Hcl.Updater.Chart
{
    /// <summary>
    /// Visible：三位图表效果中三位视图区域的显示状态更新类
    /// </summary>
    class ChartEffect3DRotationUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            // Only a Linear panel is handled, because the three controls are looked up through its
            // Find method.
            Linear linear = widget as Linear;
            if (linear == null)
            {
                return;
            }
            Hcl.HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            HncParameterSetModule.HncParameterSet ps = uiHelper.GetParameterSet((int)HclAppModule.ParameterType.HclFORMAT_CHART_AREA, -1, -1);

            if (ps == null)
            {
                return;
            }

            HncParameterSetModule.HncParameterSet Childps = null;
            if (ps.ItemExist((int)HclAppModule.HclFormatChartAreaItemType.HclFORMAT_CHART_AREA_EFFECT3D_ROTATION))
            {
                Childps = ps.GetItemSet((int)HclAppModule.HclFormatChartAreaItemType.HclFORMAT_CHART_AREA_EFFECT3D_ROTATION);
            }


            // Without the rotation child set there is nothing to show, so the parent set is
            // disposed before returning.
            if (Childps == null)
            {
                ps.Dispose();
                ps = null;
                return;
            }
           

            Spin spinXLeft = linear.Find("IDC_Effect3DRotationXSpin", true) as Spin;
            if (spinXLeft != null)
            {
                // A present X angle is written into the spin as a float. An absent one marks the
                // spin as don't-care, so a number from an earlier update is not left looking
                // valid.
                if (Childps.ItemExist((int)HclAppModule.HclFormatChartAreaItemType.HclFORMAT_CHART_AREA_EFFECT3D_ROTATION_ATTR_X))
                {
                    spinXLeft.Value = Childps.GetFloat((int)HclAppModule.HclFormatChartAreaItemType.HclFORMAT_CHART_AREA_EFFECT3D_ROTATION_ATTR_X);
                }
                else
                {
                    spinXLeft.IsDontCare = true;
                }
            }
            Spin spinYLeft = linear.Find("IDC_Effect3DRotationYSpin", true) as Spin;
            if (spinYLeft != null)
            {
                // Y follows the same rule as X: a present value is written as a float, and an
                // absent one sets don't-care.
                if (Childps.ItemExist((int)HclAppModule.HclFormatChartAreaItemType.HclFORMAT_CHART_AREA_EFFECT3D_ROTATION_ATTR_Y))
                {
                    spinYLeft.Value = Childps.GetFloat((int)HclAppModule.HclFormatChartAreaItemType.HclFORMAT_CHART_AREA_EFFECT3D_ROTATION_ATTR_Y);
                }
                else
                {
                    spinYLeft.IsDontCare = true;
                }
            }
            Check check = linear.Find("IDC_Effect3DRightAngleAxes", true) as Check;
            if (check != null)
            {
                if (Childps.ItemExist((int)HclAppModule.HclFormatChartAreaItemType.HclFORMAT_CHART_AREA_EFFECT3D_ROTATION_ATTR_RIGHTANGLEAXES))
                {
                    // Only a stored value of exactly 1 checks the box. A value of 0, any other
                    // value, or a missing item leaves it unchecked.
                    check.IsChecked = Childps.GetUInt((int)HclAppModule.HclFormatChartAreaItemType.HclFORMAT_CHART_AREA_EFFECT3D_ROTATION_ATTR_RIGHTANGLEAXES) == 1;
                }
                else
                {
                    check.IsChecked = false;
                }
            }

            // The child set is released first, then its parent set.
            if (Childps != null)
            {
                Childps.Dispose();
                Childps = null;
            }
            if (ps != null)
            {
                ps.Dispose();
                ps = null;
            }
        }

    }
}
