/*
 * Refills a Symbol widget with the recently used symbols, capped at maxCount, and reports itself
 * enabled only while the current frame says action 53793 is enabled. Each update disposes the
 * previous items before it builds new SymbolItems from the recent list. It selects the first
 * symbol when any exist.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Hnc.Controls.Widgets;
using Hcl.Widgets;
using Hnc.Office.Dlg;

using Hnc.Controls;
namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 최근사용기호 목록 Updater를 담당한다.
	/// </summary>
    internal class InsertRecentSymbolListUpdater : HclUpdater
	{
		#region IWidgetUpdater 재정의
		/// <summary>
		/// Upper limit on the number of symbols shown; extra recent entries are dropped.
		/// </summary>
		private readonly int maxCount = 18;
		/// <summary>
		/// 활성화 여부를 확인한다.
		/// </summary>
		/// <returns>결과</returns>
		protected override bool OnIsEnabled()
		{
			HclFrame current = HclApp.Instance.Current;
			if (current == null)
				return false;
			return current.IsEnabledAction(53793);
		}

		/// <summary>
		/// 자동 갱신을 처리하는 메서드 입니다.
		/// </summary>
		/// <param name="widget">대상 위젯.</param>
		protected override void OnUpdate(Widget widget, int flag)
		{
            if (!(widget is Symbol))
                return;
            Symbol symbol = widget as Symbol;
			if (symbol == null)
				return;

                if (symbol.Items != null)
                {
                    symbol.Items.Dispose();
                    symbol.Items = null;
                }
                List<String> recentList = HclApp.RecentManager.GetRecentSymbols(HclApp.PathManager.AppName);
                
                // A null list is treated as empty, which gives an empty symbol set with no
                // selection.
                if (recentList == null)
                    recentList = new List<string>();

                // Example: 25 recent symbols give RemoveRange(18, 7), which keeps entries 0 to 17.
                if (maxCount < recentList.Count)
                {
                    recentList.RemoveRange(maxCount, recentList.Count - maxCount);
                }

                SymbolItems symbolItems = new SymbolItems(HclApp.ControlEngine, recentList);
                symbol.Items = symbolItems;
                if (symbol.Items.Count != 0)
                    symbol.SelectedIndex = 0;
		}
		#endregion
	}
}
