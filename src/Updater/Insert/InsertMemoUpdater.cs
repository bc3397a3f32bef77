/*
 * Relabels a memo Button as insert or edit, depending on whether the current selection has a memo.
 * After checking for a current frame and a document proxy, it loads the matching caption and menu
 * description strings. It sets the caption on menu buttons whose parent type is named Button, and
 * sets a help tooltip on toolbar buttons; other widgets are left unchanged.
 */
using System;
using System.Text;

using Hnc.Controls;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 메모 삽입/편집의 상태 갱신을 처리한다.
	/// </summary>
    internal class InsertMemoUpdater : HclUpdater
	{
		#region Updater 재정의
		/// <summary>
		/// 자동 갱신을 처리하는 메서드 입니다.
		/// </summary>
		/// <param name="widget">대상 위젯.</param>
		protected override void OnUpdate(Widget widget, int flag)
		{
			if (HclApp.Instance.Current == null)
				return;
			HclAppModule.HclDocProxy docProxy = HclApp.Instance.Current.DocProxy;
			if (null == docProxy)
				return;

			if (widget is Button)
			{
				String stMemo;
				String stMemoDesc;

				// Both strings come from the same branch, so the caption and the tooltip always
				// describe the same action.
				if (docProxy.IsSelectionHasMemo() == true)
				{
					stMemo = HclApp.StringManager.GetString("IDS_EditMemo", false);
					stMemoDesc = HclApp.StringManager.GetString("IDS_EditMemo_Desc", ContainerType.Menu, false);
				}
				else
				{
					stMemo = HclApp.StringManager.GetString("IDS_InsertMemo", false);
					stMemoDesc = HclApp.StringManager.GetString("IDS_InsertMemo_Desc", ContainerType.Menu, false);
				}

                if ((widget as Button).ContainerType == ContainerType.MenuButton && widget.Parent.GetType().Name == "Button")
				{
                    (widget as Button).Caption = stMemo;
				}
                if ((widget as Button).ContainerType == ContainerType.Toolbar) //스마트리바일때 
				{
                    Hnc.Util.HelpToolTipUtil.SetHelpToolTip(widget, stMemo, stMemoDesc);
				}

			}
		}
		#endregion
	}
}
