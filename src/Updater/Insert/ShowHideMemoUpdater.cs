/*
 * Switches a memo menu item's caption and tooltip between the hide and show texts, according to
 * whether the frame reports ActionId as checked. The strings are looked up for every widget, but
 * only MenuItemBase widgets receive them. Without a current frame, nothing changes.
 */
using System;
using System.Text;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 메모 보기/숨기기의 상태 갱신을 처리한다.
	/// </summary>
	internal class ShowHideMemoUpdater : HclUpdater
	{
		#region HclUpdater 재정의
		/// <summary>
		/// 자동 갱신을 처리하는 메서드 입니다.
		/// </summary>
		/// <param name="widget">대상 위젯.</param>
		protected override void OnUpdate(Widget widget, int flag)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (null == frame)
				return;

			String stMemo;
			String stMemoDesc;
			// Checked selects the hide strings; unchecked selects the show strings.
			bool bIsCheckedAction = frame.IsCheckedAction(ActionId);

			if (bIsCheckedAction == true)
			{
				stMemo = HclApp.StringManager.GetString("IDS_HideMemo", false);
				stMemoDesc = HclApp.StringManager.GetString("IDS_HideMemo_Desc", Hnc.Controls.ContainerType.Menu, false);
			}
			else
			{
				stMemo = HclApp.StringManager.GetString("IDS_ShowMemo", false);
				stMemoDesc = HclApp.StringManager.GetString("IDS_ShowMemo_Desc", Hnc.Controls.ContainerType.Menu, false);
			}

			if (widget is MenuItemBase)
			{
				(widget as MenuItemBase).Caption = stMemo;

				Hnc.Util.HelpToolTipUtil.SetHelpToolTip(widget, stMemo, stMemoDesc);
			}
		}
		#endregion
	}
}
