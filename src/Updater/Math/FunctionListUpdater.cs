/*
 * Fills a FunctionList widget from the current document and records which function group the
 * function dialog should open on. OnUpdate passes the document proxy and the widget's command to
 * SetFunctionList. SetRecentlyFunctionGroup then maps the command's action id to a group index and
 * stores it as application property 132 of HclDlgApp.
 */
using System;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hcl.Widgets;

namespace Hcl.Updater.Math
{
	/// <summary>
	/// 함수마법사를 목록으로 값을 채워주기 위한 Updater
	/// </summary>
	internal class FunctionListUpdater : HclUpdater
	{
		#region HclUpdater 재정의

		/// <summary>
		/// 자동 갱신을 처리하는 메서드 입니다.
		/// </summary>
		/// <param name="widget">대상 위젯.</param>
		protected override void OnUpdate(Widget widget, int flag)
		{
            FunctionList list = widget as FunctionList;
			// A widget that is not a FunctionList, or a missing current frame, leaves everything
			// unchanged.
			if (list == null)
				return;
			if (HclApp.Instance.Current == null)
				return;
			HclAppModule.HclDocProxy docProxy = HclApp.Instance.Current.DocProxy;
			list.SetFunctionList(docProxy, widget.CommandRef);

            SetRecentlyFunctionGroup(widget);
		}

        /// <summary>
        /// 마지막 사용한 '수식' 다이얼로그의 함수 그룹을 선택한다.
        /// </summary>
        /// <param name="widget">대상 위젯</param>
        protected void SetRecentlyFunctionGroup(Widget widget)
        {
            HclCommand cmd = null;
            // Without an HclCommand behind the widget, no group index is written, so the stored
            // property keeps its previous value.
            if (widget != null && widget.CommandRef != null)
                cmd = widget.CommandRef as HclCommand;
            if (cmd == null)
                return;

            // Action ids that are not listed fall back to 0, the same as 53842. Example: 53843
            // maps to 2, and each later id adds one, up to 53853 giving 12, so index 1 is never
            // chosen here.
            int selectedGroupIndex = 0;    //최근 함수
            switch (cmd.ActionId)
            {
                case 53842:
                    selectedGroupIndex = 0;
                    break;
                case 53843:
                    selectedGroupIndex = 2;
                    break;
                case 53844:
                    selectedGroupIndex = 3;
                    break;
                case 53845:
                    selectedGroupIndex = 4;
                    break;
                case 53846:
                    selectedGroupIndex = 5;
                    break;
                case 53847:
                    selectedGroupIndex = 6;
                    break;
                case 53848:
                    selectedGroupIndex = 7;
                    break;
                case 53849:
                    selectedGroupIndex = 8;
                    break;
                case 53850:
                    selectedGroupIndex = 9;
                    break;
                case 53851:
                    selectedGroupIndex = 10;
                    break;
                case 53852:
                    selectedGroupIndex = 11;
                    break;
                case 53853:
                    selectedGroupIndex = 12;
                    break;
            }
            HclDlgApp.Instance.AppProperty.SetProperty(132u, selectedGroupIndex);
        }
		#endregion
	}
}
