/*
 * Shows the column-shape group only when the chart series bar shape equals the cylinder value, and
 * collapses it otherwise. The series parameter set comes from the current frame's UIHelper and is
 * disposed after use. A missing parameter set or a missing bar-shape item collapses the group. A
 * missing frame or helper returns without touching its visibility.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls;

namespace Hcl.Updater.Chart
{
    /// <summary>
    /// Visible：柱形图形状分组区域的显示状态更新类
    /// </summary>
     class ColumnShapeGroupUpdater: HclUpdater
      {
          protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
          {
            if (widget == null)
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

            HncParameterSetModule.HncParameterSet ps = uiHelper.GetParameterSet
                (
                    (int)HclAppModule.ParameterType.HclFORMAT_CHART_SERIES,
                    -1,
                    -1
                );

            if (ps == null)
            {
                widget.Visibility = AttrType.Visibility.Visibility_Collapse;
                return;
            }
            int shape = 0;
            if (ps.ItemExist((int)HclAppModule.HclFormatChartSeriesItemType.HclFORMAT_CHART_SERIES_ATTR_BARSHAPE))
            {
                // The shape is read as a signed int. Any value other than Enum_Cylinder, for
                // example a cone value, collapses the widget.
                shape = ps.GetInt((int)HclAppModule.HclFormatChartSeriesItemType.HclFORMAT_CHART_SERIES_ATTR_BARSHAPE);
                if (shape == (int)HclAppModule.HclFormatChartSeriesBarShapeType.Enum_Cylinder)
                {
                    widget.Visibility = AttrType.Visibility.Visibility_Visible;
                }
                else
                {
                    widget.Visibility = AttrType.Visibility.Visibility_Collapse;
                }
            }
            else
            {
                widget.Visibility = AttrType.Visibility.Visibility_Collapse;
            }

            if (ps != null)
            {
                ps.Dispose();
                ps = null;
            }
          }
      }
}
