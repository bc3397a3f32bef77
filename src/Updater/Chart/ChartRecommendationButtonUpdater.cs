/*
 * Enables the chart recommendation button only when a frame exists and reports action 53816 as
 * enabled.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Chart
{
	class ChartRecommendationButtonUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
 			HclFrame frame = HclApp.Instance.Current;
 			if (frame == null)
 				return false;

 			return frame.IsEnabledAction(53816);
		}
	}
}
