/*
 * Fills the chart element combo with the elements the UI helper reports, labels each one with a
 * localized string, and then selects the item whose stored form index matches the selected
 * element. Each item's data holds its form index, and the selection loop reads that value back to
 * compare it. An empty dictionary leaves the existing items in place, so only the selection is
 * refreshed.
 */
using System.Collections.Generic;
using Hnc.Controls.Widgets;
using Hnc.Office.Util;

namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 활성화된 Combo UI 갱신
	/// </summary>
	class ChartSelectedComboUpdater : HclUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			if (widget == null)
				return;

			// Only a Combo can take items, so any other widget is left unchanged.
			Combo combo = widget as Combo;
			if (combo == null)
				return;

			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return;

			// The dictionary maps form index to a name, and GetChartFormString uses that name only
			// for series and data-label-series entries.
			Dictionary<int, string> dicFormsIndex = uiHelper.GetChartFormsIndex();
			if (dicFormsIndex.Count > 0)
			{
				// Clearing before adding keeps repeated updates from piling up duplicate entries.
				combo.RemoveAll();

				foreach (KeyValuePair<int, string> pair in dicFormsIndex)
				{
					// pair.Key goes in as the item's data, and the loop below casts GetItemData
					// back to int to compare it with the selected form index.
					combo.AddItem(new Hnc.Controls.Data(GetChartFormString(pair.Key, pair.Value), null, pair.Key));
				}
			}

			// 차트 객체 선택 체크.
			int nFormIndex = uiHelper.GetSelectedChartForm();
			// If no item matches, for example when the selected form is -1, the loop ends without
			// touching SelectedIndex, and the previous selection remains.
			for (int i = 0; i < combo.ItemsCount; ++i)
			{
				// The cast expects each item's data to be an int, as it is for the items added
				// above.
				int formIndex = (int)combo.GetItemData(i);
				if (nFormIndex == formIndex)
				{
					// IsEventLock is on only while SelectedIndex is assigned and is switched off
					// again before the loop breaks.
					combo.IsEventLock = true;
					combo.SelectedIndex = i;
					combo.IsEventLock = false;
					break;
				}
			}
		}

		/// <summary>
		/// Turns a form index into a display label. Fixed chart parts map to localized strings
		/// through their enum values. Indices from 100 up to 999 and from 1000 upward are formatted
		/// with formString through a series template and a data-label-series template respectively.
		/// </summary>
		private string GetChartFormString(int formIndex, string formString)
		{
			string strForm = null;

			switch(formIndex)
			{
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlChartTitle:
				strForm = HclApp.StringManager.GetString("IDS_ChartTitle");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlChartLegend:
				strForm = HclApp.StringManager.GetString("IDS_ChartLegend");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlChartArea:
				strForm = HclApp.StringManager.GetString("IDS_ChartArea");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlPlotArea:
				strForm = HclApp.StringManager.GetString("IDS_PlotArea");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlChartDataTable:
				strForm = HclApp.StringManager.GetString("IDS_ChartDataTable");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlFloor:
				strForm = HclApp.StringManager.GetString("IDS_Floor");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSideWall:
				strForm = HclApp.StringManager.GetString("IDS_SideWall");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlBackWall:
				strForm = HclApp.StringManager.GetString("IDS_BackWall");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlWalls:
				strForm = HclApp.StringManager.GetString("IDS_Walls");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlCategoryAxis:
				strForm = HclApp.StringManager.GetString("IDS_CategoryAxis");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlCategoryAxisTitle:
				strForm = HclApp.StringManager.GetString("IDS_CategoryAxisTitle");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlCategoryAxisMajorGridline:
				strForm = HclApp.StringManager.GetString("IDS_CategoryAxisMajorGridline");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlCategoryAxisMinorGridline:
				strForm = HclApp.StringManager.GetString("IDS_CategoryAxisMinorGridline");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlValueAxis:
				strForm = HclApp.StringManager.GetString("IDS_ValueAxis");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlValueAxisTitle:
				strForm = HclApp.StringManager.GetString("IDS_ValueAxisTitle");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlValueAxisMajorGridline:
				strForm = HclApp.StringManager.GetString("IDS_ValueAxisMajorGridline");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlValueAxisMinorGridline:
				strForm = HclApp.StringManager.GetString("IDS_ValueAxisMinorGirdline");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlDisplayUnitLabel:
				strForm = HclApp.StringManager.GetString("IDS_DisplayUnitLabel");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSecondaryCategoryAxis:
				strForm = HclApp.StringManager.GetString("IDS_SecondaryCategoryAxis");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSecondaryCategoryAxisTitle:
				strForm = HclApp.StringManager.GetString("IDS_SecondaryCategoryAxisTitle");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSecondaryCategoryAxisMajorGridline:
				strForm = HclApp.StringManager.GetString("IDS_SecondaryCategoryAxisMajorGridline");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSecondaryCategoryAxisMinorGridline:
				strForm = HclApp.StringManager.GetString("IDS_SecondaryCategoryAxisMinorGridline");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSecondaryValueAxis:
				strForm = HclApp.StringManager.GetString("IDS_SecondaryValueAxis");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSecondaryValueAxisTitle:
				strForm = HclApp.StringManager.GetString("IDS_SecondaryValueAxisTitle");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSecondaryValueAxisMajorGridline:
				strForm = HclApp.StringManager.GetString("IDS_SecondaryValueAxisMajorGridline");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSecondaryValueAxisMinorGridline:
				strForm = HclApp.StringManager.GetString("IDS_SecondaryValueAxisMinorGridline");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSecondaryDisplayUnit:
				strForm = HclApp.StringManager.GetString("IDS_SecondaryDisplayUnit");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSeriesAxis:
				strForm = HclApp.StringManager.GetString("IDS_SeriesAxis");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSeriesAxisMajorGridline:
				strForm = HclApp.StringManager.GetString("IDS_SeriesAxisMajorGridline");
				break;
			case (int)Hnc.Control.Chart.HwpCtlChartFormNum.hwpCtlSeriesAxisMinorGridline:
				strForm = HclApp.StringManager.GetString("IDS_SeriesAxisMajorGridline");
				break;
			default:
				// For example, 150 with formString "Sales" uses the IDS_ChartSeries format with
				// "Sales", and 1200 uses IDS_ChartDataLabelSeries. A value below 100 that matches
				// no case returns null.
				if(formIndex >= 100 
					&& formIndex < 1000)
				{
					strForm = string.Format(HclApp.StringManager.GetFormatString("IDS_ChartSeries", default(Hnc.Controls.ContainerType)), formString);
				}
				else if(formIndex >= 1000)
				{
					strForm = string.Format(HclApp.StringManager.GetFormatString("IDS_ChartDataLabelSeries", default(Hnc.Controls.ContainerType)), formString);
				}
				break;	
			}
			return strForm;
		}
	}
}
