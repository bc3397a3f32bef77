/*
 * Selects, in a selectable list widget, the index stored in the app's cell border style property.
 * The current frame only gates whether any update happens at all.
 */
using System;
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hcl.Define;

namespace Hcl.Updater.Format
{
	class CellBorderStyleListUpdater : HclUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			Int32 index = 0;
			HclAppModule.HclEngineProxy.GetInstance().GetAppProperty().GetProperty((int)Hcl.HclAppProperty.Key.CellBorderStyle, out index);

			ISelectEditable comboBox = widget as ISelectEditable;

			comboBox.SelectedIndex = index;
		}
	}
}
