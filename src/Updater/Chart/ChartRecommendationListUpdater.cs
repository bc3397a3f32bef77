/*
 * Supplies an owner-drawn list of 80 by 55 recommendation images, with the count taken from the UI
 * helper, a fixed group 0 and no selection.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Chart
{
	class ChartRecommendationListUpdater : HclListOwnerDrawUpdater
	{
		public ChartRecommendationListUpdater()
		{
			ImageWidth = 80;
			ImageHeight = 55;
		}

		protected override void OnCheckItemCount(List list)
		{
			// Unlike the layout and style lists, this list is emptied on every item-count check
			// without asking the frame first.
			list.RemoveAll();
		}

		protected override int OnGetItemCount(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return 0;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return 0;
			
			return uiHelper.GetChartRecommendationCount();
		}

		protected override int OnGetGroupIndex(string id)
		{
			return 0;
		}

		protected override int OnGetSelectedIndex(string id)
		{
			return -1;
		}
	}
}
