using System;
using Hnc.Controls;
using Hnc.Controls.Panels;
using Hnc.Controls.Widgets;
using Hcl.Updater;

namespace Hcl.Updater.Shape
{
	/// <summary>
	/// 도형 스타일 목록 Updater를 담당한다.
	/// </summary>
	internal class ShapeStyleListUpdater : HclListOwnerDrawUpdater
	{
		/// <summary>
		/// 생성자
		/// </summary>
		public ShapeStyleListUpdater()
		{
			// Each style preview is drawn as a 54 by 54 image.
			ImageWidth = 54;
			ImageHeight = 54;
		}

		#region ListOwnerDrawUpdater 재정의
		/// <summary>
		/// Does not call the base init; it only clears the selection, so the list starts with
		/// nothing chosen.
		/// </summary>
		protected override void OnInitList(Hnc.Controls.Widgets.List list)
		{
			if (null == list)
				return;

			list.SelectedIndex = -1;
		}

		/// <summary>
		/// 항목 개수를 구한다.
		/// </summary>
		/// <param name="id">특정 위젯의 Id</param>
		/// <returns>항목 개수</returns>
		protected override int OnGetItemCount(String id)
		{
            // The number of style items is fixed at 42 for any id.
            return 42;
		}

		/// <summary>
		/// 그룹 인덱스를 구한다.
		/// </summary>
		/// <param name="id">특정 위젯의 Id</param>
		/// <returns>그룹 인덱스</returns>
		protected override int OnGetGroupIndex(String id)
		{
			// All styles sit in the one group, index 0.
			return 0;
		}

		/// <summary>
		/// 선택 항목 인덱스를 구한다.
		/// </summary>
		/// <param name="id">특정 위젯의 Id</param>
		/// <returns>선택 항목 인덱스</returns>
		protected override int OnGetSelectedIndex(String id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;

			// Returns -1 when there is no frame or helper, so no style is marked.
			return uiHelper.GetShapeStyleIndex();
		}
		#endregion
	}
}
