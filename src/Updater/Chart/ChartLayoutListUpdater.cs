/*
 * Supplies an owner-drawn chart layout list with 68 by 50 images. The item count and group index
 * come from the current frame's UI helper, no item starts selected, and the list is emptied
 * whenever the frame reports that owner drawing for this action and group needs a reset.
 */
namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 차트 레이아웃 리스트 갱신
	/// </summary>
	class ChartLayoutListUpdater : HclListOwnerDrawUpdater
	{
		public ChartLayoutListUpdater()
		{
			ImageWidth = 68;
			ImageHeight = 50;
		}

		protected override void OnCheckItemCount(Hnc.Controls.Widgets.List list)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			if (frame.IsResetOwnerDraw(OnGetActionId(), OnGetGroupIndex(list.Id), 0, 0, 0))
			{
				list.RemoveAll();
			}
		}

		protected override void OnInitList(Hnc.Controls.Widgets.List list)
		{
			base.OnInitList(list);
		}

		protected override int OnGetItemCount(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return 0;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return 0;

			return uiHelper.GetChartLayoutCount();
		}

		/// <summary>
		/// With no frame or helper this returns 0, so OnCheckItemCount then asks the frame about
		/// group 0.
		/// </summary>
		protected override int OnGetGroupIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return 0;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return 0;

			return uiHelper.GetChartLayoutGroupIndex();
		}

		protected override int OnGetSelectedIndex(string id)
		{
			// 맨 처음은 선택하지 않음.
			return -1;
		}
	}
}
