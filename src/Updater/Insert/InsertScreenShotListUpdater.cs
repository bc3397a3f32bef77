using System;
using System.Collections.Generic;

using Hnc.Controls;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Insert
{
	internal class InsertScreenShotListUpdater : HclListOwnerDrawUpdater
	{
        /// <summary>
        /// A snapshot of window captions and handles, taken on each list init; item indexes point
        /// into it.
        /// </summary>
        private IList<KeyValuePair<String, IntPtr>> windows;

        /// <summary>
        /// Captures a fresh image of the window at itemIndex each time the item is drawn;
        /// groupIndex is ignored because there is one group.
        /// </summary>
        protected override IntPtr OnGetDrawItem(int groupIndex, int itemIndex)
        {
            return HncOfficeModule.ScreenShotUtil.CreateWindowScreenShot(windows[itemIndex].Value);
        }

        protected override string OnGetDrawItemCaption(int groupIndex, int itemIndex)
        {
            return windows[itemIndex].Key;
        }

        /// <summary>
        /// 목록의 항목을 갱신한다.
        /// </summary>
        /// <param name="list">대상 목록</param>
        protected override void OnCheckItemCount(Hnc.Controls.Widgets.List list)
        {
            // Clears the items so that each opening rebuilds the list from the current set of
            // windows.
            list.RemoveAll();
        }

        /// <summary>
        /// 목록을 그린다.
        /// </summary>
        /// <param name="list">대상 목록</param>
        protected override void OnInitList(Hnc.Controls.Widgets.List list)
        {
            // The window list is taken after base init, and the count and draw calls depend on it
            // being set by then.
            base.OnInitList(list);

            windows = HncOfficeModule.ScreenShotUtil.EnumWindows();
        } 

		/// <summary>
		/// 항목 개수를 구한다.
		/// </summary>
		/// <param name="id">특정 위젯의 Id</param>
		/// <returns>항목 개수</returns>
		protected override int OnGetItemCount(string id)
		{
            // Throws if this is called before OnInitList has filled the windows list.
            return windows.Count;
		}

		/// <summary>
		/// 그룹 인덱스를 구한다.
		/// </summary>
		/// <param name="id">특정 위젯의 Id</param>
		/// <returns>그룹 인덱스</returns>
		protected override int OnGetGroupIndex(string id)
		{
			// Every window sits in the one group, index 0.
			return 0;
		}

		/// <summary>
		/// 선택 항목 인덱스를 구한다.
		/// </summary>
		/// <param name="id">특정 위젯의 Id</param>
		/// <returns>선택 항목 인덱스</returns>
		protected override int OnGetSelectedIndex(string id)
		{
			// Returns -1 so no snapshot is marked as selected.
			return -1;
		}
	}
}
