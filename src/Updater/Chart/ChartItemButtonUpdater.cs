using Hnc.Controls.Widgets;

namespace Hcl.Updater.Chart
{
	/// <summary>
	/// Enabled only while a chart is current and it is not the chart kind that has no style list.
	/// </summary>
	class ChartItemButtonUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return false;

			if (uiHelper.IsVtChart() == true)
				return false;

			return true;
		}
	}

	/// <summary>
	/// 차트 행/열 전환 버튼
	/// </summary>
	class ChangeChartRowColUpdater : HclUpdater
	{
		
	}
	/// <summary>
	/// 차트 데이터 편집 버튼
	/// </summary>
	class ChartDataDlgUpdater : HclUpdater
	{
		
	}
	/// <summary>
	/// 차트 이동 버튼
	/// </summary>
	class MoveChartUpdater : HclUpdater
	{
		
	}
	/// <summary>
	/// 차트 변경 버튼
	/// </summary>
	class ConvertChartUpdater : ChartVisibleUpdater
	{
		
	}
	/// <summary>
	/// 개체 속성 버튼
	/// </summary>
	class ChartObjectPropertyDlgUpdater : HclUpdater
	{
		
	}
}
