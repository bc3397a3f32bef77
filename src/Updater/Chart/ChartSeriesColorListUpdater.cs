/*
 * Drives two owner-drawn colour-scheme lists of 173 by 25 images, a mixed-colour list and a
 * single-colour list, told apart by widget id. Each id gives a fixed item count and group number.
 * The UI helper's current colour type and scheme decide which list shows a selection.
 */
namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 차트 시리즈 색 리스트 갱신
	/// </summary>
	class ChartSeriesColorListUpdater : HclListOwnerDrawUpdater
	{
		public ChartSeriesColorListUpdater()
		{
			ImageWidth = 173;
			ImageHeight = 25;
		}

		protected override void OnCheckItemCount(Hnc.Controls.Widgets.List list)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			if (frame.IsResetOwnerDraw(OnGetActionId(), 0, 0, 0, 0))
			{
				list.RemoveAll();
			}
		}

		protected override void OnInitList(Hnc.Controls.Widgets.List list)
		{
			base.OnInitList(list);

			// RowCount is set to the item count, so "IDC_MixColor" gets 4 rows and
			// "IDC_SingleColor" gets 12.
			list.RowCount = OnGetItemCount(list.Id);
		}

		protected override int OnGetItemCount(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return 0;

			switch (id)
			{
				case "IDC_MixColor":
					return 4;
				case "IDC_SingleColor":
					return 12;
			}
			
			return 0;
		}

		protected override int OnGetGroupIndex(string id)
		{
			switch (id)
			{
				case "IDC_MixColor":
					return 0;
				case "IDC_SingleColor":
					return 1;
			}
			return 0;
		}

		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;

			int colorTypeIndex = -1;
			int colorSchemeIndex = -1;

			// For example, if the helper returns type 1 and scheme 5, "IDC_SingleColor" (group 1)
			// selects item 5 and "IDC_MixColor" selects nothing.
			if (uiHelper.GetChartSeriesColorIndex(out colorTypeIndex, out colorSchemeIndex))
			{
				int currentTypeIndex = OnGetGroupIndex(id);
				if (colorTypeIndex == currentTypeIndex)
				{
					return colorSchemeIndex;
				}
			}

			return -1;
		}
	}
}
