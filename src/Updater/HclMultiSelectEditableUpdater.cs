/*
 * Abstract updater for IMultiSelectEditable widgets. OnUpdate first lets subclasses adjust item
 * enabling through OnEnabledItem, then replaces the selected indexes with the list that
 * OnGetSelectedIndexes returns for the widget's Id.
 */
using System;
using System.Collections.Generic;

using Hnc.Controls;
using Hnc.Controls.Panels;
using Hnc.Controls.Widgets;

namespace Hcl.Updater
{
	/// <summary>
	/// 콤보 상자 Updater를 담당한다.
	/// </summary>
	internal abstract class HclMultiSelectEditableUpdater : HclUpdater
	{
		#region Updater overriding 관련
		/// <summary>
		/// 처리를 갱신한다.
		/// </summary>
		/// <param name="widget">대상 위젯.</param>
		protected override void OnUpdate(Widget widget, int flag)
		{
			if ((widget is IMultiSelectEditable) == false)
				return;

            IMultiSelectEditable multiSelectEditable = widget as IMultiSelectEditable;
            OnEnabledItem(multiSelectEditable);
            // The Id is read through a cast to ISelectable, so the widget must implement that
            // interface as well.
            multiSelectEditable.SelectedIndexes = OnGetSelectedIndexes((multiSelectEditable as ISelectable).Id);
		}
		#endregion

		#region OnPropertyChanged 관련
		protected abstract IList<Int32> OnGetSelectedIndexes(string id);
		protected virtual void OnEnabledItem(IMultiSelectEditable selectEditable) { }
		#endregion
	}
}
