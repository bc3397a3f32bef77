/*
 * Reports the selected entry of a chart-type change list. The widget id picks a chart-type group,
 * and the UI helper's current change-chart group decides whether this list shows a selection.
 */
namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 차트 변경 리스트 갱신
	/// </summary>
	class ChangeChartListUpdater : HclSelectEditableUpdater
	{
		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;

			int groupIndex = -1;
			// Each known list id maps to a group number from 0 to 5, and an unknown id returns -1
			// at once.
			switch (id)
			{
				case "IDC_HorizBarChart":
					groupIndex = 0;
					break;
				case "IDC_VertBarChart":
					groupIndex = 1;
					break;
				case "IDC_LineChart":
					groupIndex = 2;
					break;
				case "IDC_PieChart":
					groupIndex = 3;
					break;
				case "IDC_ScatterChart":
					groupIndex = 4;
					break;
				case "IDC_EtcChart":
					groupIndex = 5;
					break;
				default:
					return -1;
			}

			// Key is the group and Value the index within it. For example, if the helper gives (2,
			// 3), "IDC_LineChart" selects item 3 and every other id gets -1.
			System.Collections.Generic.KeyValuePair<int, int> changeIndex = uiHelper.GetChangeChartIndex();
			if (changeIndex.Key == groupIndex)
				return changeIndex.Value;
			else
				return -1;
		}
	}
}
