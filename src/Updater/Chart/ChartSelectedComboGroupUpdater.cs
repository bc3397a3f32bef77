/*
 * Shows the chart element combo group only while the UI helper reports a selected chart form and
 * hides it when that index is -1. If there is no widget, frame or helper, the visibility stays as
 * it was.
 */
using Hnc.Controls.Widgets;
using Hnc.Office.Util;
using Hnc.Controls.Views;
using static Hnc.Controls.AttrType;

namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 활성화된 Combo Group UI 갱신
	/// </summary>
	class ChartSelectedComboGroupUpdater : HclUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			if (widget == null)
				return;

			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return;

			int nFormIndex = uiHelper.GetSelectedChartForm();

			if (nFormIndex == -1)
				widget.Visibility = Visibility.Hide;
			else
				widget.Visibility = Visibility.Visible;
		}
	}
}
