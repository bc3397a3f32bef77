/*
 * Shows the widget and sets its check state from the chart series rounded-corners attribute, or
 * collapses it when that attribute is absent. The current frame's UIHelper supplies the series
 * parameter set, which is disposed once visibility and check state are set. A missing widget,
 * frame, helper, checkable interface or parameter set makes it return early and leaves the widget
 * as it was.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls;

namespace Hcl.Updater.Chart
{
      /// <summary>
      /// Visible: 圆角矩型得显示状态更新类
      /// </summary>
      class ChartAreaRoundedCornersUpdater : HclUpdater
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
              
                  // The widget must also implement ICheckable. A widget that does not is left
                  // untouched, including its visibility.
                  ICheckable check = widget as ICheckable;
                  if (check == null)
                  {
                        return;
                  }
                  
                  HncParameterSetModule.HncParameterSet ps = uiHelper.GetParameterSet((int)HclAppModule.ParameterType.HclFORMAT_CHART_SERIES, -1, -1);
                  if (ps == null)
                  {
                        return;
                  }
                  if (ps.ItemExist((int)HclAppModule.HclFormatChartSeriesItemType.HclFORMAT_CHART_SERIES_ATTR_ROUNDEDCORNERS))
                  {
                        int nRoundedCorners = ps.GetUInt((int)HclAppModule.HclFormatChartSeriesItemType.HclFORMAT_CHART_SERIES_ATTR_ROUNDEDCORNERS);
                        widget.Visibility = AttrType.Visibility.Visibility_Visible;
                        // Any nonzero value checks the box, so 0 gives unchecked while 1 or 2 both
                        // give checked.
                        check.IsChecked = (nRoundedCorners == 0 ? false : true);
                  }
                  else
                  {
                        widget.Visibility = AttrType.Visibility.Visibility_Collapse;
                  }
                  ps.Dispose();
                  ps = null;
            }

      }
}
