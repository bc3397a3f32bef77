using System;
using Hnc.Controls;
using Hnc.Controls.Panels;
using Hnc.Controls.Widgets;
using Hcl.Updater;

namespace Hcl.Updater.Shape
{
	/// <summary>
	/// 텍스트 스타일 목록 Updater를 담당한다.
	/// </summary>
	internal class TextStyleListUpdater : ShapeStyleListUpdater
	{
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

			// Shares the shape list's layout and differs only in reading the text style index.
			return uiHelper.GetTextStyleIndex();
		}

		#region IWidgetUpdater 오버라이딩
		/// <summary>
		/// 활성화 여부를 확인한다.
		/// </summary>
		/// <returns>결과</returns>
		protected override bool OnIsEnabled()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return false;

			// A negative form means no chart is selected, so text styles stay enabled.
			int chartForm = uiHelper.GetSelectedChartForm();
			if (chartForm < 0)
				return true;

			// When a chart is selected, the helper decides whether its text can be styled.
			return uiHelper.IsChartTextEnable();
		}
		#endregion
	}
}
