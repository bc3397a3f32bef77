/*
 * Maps the chart series bar-shape stretch type to the index of a radio option in a select-editable
 * control. The value comes from the series parameter set, which is disposed before the mapping
 * runs. Six stretch values fold into four indexes, and -1 means no option is selected.
 */
namespace Hcl.Updater.Chart
{
    /// <summary>
    /// SelectEditable: 柱形图形状中轴图形类型更新类
    /// </summary>
     class ColumnShapeRadioUpdater : HclSelectEditableUpdater
      {
          /// <summary>
          /// Returns -1 when there is no frame, helper or parameter set, so no option is selected
          /// in those cases.
          /// </summary>
          protected override int OnGetSelectedIndex(string id)
          {
            Hcl.HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return -1;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return -1;
            }

            HncParameterSetModule.HncParameterSet ps = uiHelper.GetParameterSet
                (
                    (int)HclAppModule.ParameterType.HclFORMAT_CHART_SERIES,
                    -1,
                    -1
                );

            if (ps == null)
            {
                return -1;
            }

            // If the stretch item is absent, nShape stays 0 and still goes through the mapping
            // below.
            int nShape = 0;
            if (ps.ItemExist((int)HclAppModule.HclFormatChartSeriesItemType.HclFORMAT_CHART_SERIES_ATTR_BARSHAPE_TYPE))
            {
                nShape = ps.GetInt((int)HclAppModule.HclFormatChartSeriesItemType.HclFORMAT_CHART_SERIES_ATTR_BARSHAPE_TYPE);
            }

            if(ps != null)
            {
                ps.Dispose();
                ps = null;
            }

            // Two pairs share an index: Cone_3 and Cone_4 both give 1, and Cone_1 and Cone_5 both
            // give 3. Cone_0 gives 0, Cone_2 gives 2, and any other value stays -1.
            int index = -1;
            if (nShape == (int)HclAppModule.HclFormatChartSeriesBarShapeStretch.Enum_Cone_0)
            {
                index = 0;
            }
            else if ((nShape == (int)HclAppModule.HclFormatChartSeriesBarShapeStretch.Enum_Cone_3) ||
                     (nShape == (int)HclAppModule.HclFormatChartSeriesBarShapeStretch.Enum_Cone_4))
            {
                index = 1;
            }
            else if (nShape == (int)HclAppModule.HclFormatChartSeriesBarShapeStretch.Enum_Cone_2)
            {
                index = 2;
            }
            else if ((nShape == (int)HclAppModule.HclFormatChartSeriesBarShapeStretch.Enum_Cone_1) ||
                     (nShape == (int)HclAppModule.HclFormatChartSeriesBarShapeStretch.Enum_Cone_5))
            {
                index = 3;
            }

            return index;
         }
    }
}
