/*
 * Reflects the active cell's format type, as reported by the UI helper, in a combo box.
 */
using System;
using System.Text;
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class CellFormatComboUpdater : HclUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			Combo comboBox = widget as Combo;
			if (comboBox == null)
				return;

			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if (helper == null)
				return;

			int formatValue = helper.ACellTypeUpdateUI();
			// Values other than -1, 10 and 11 are used directly as the combo index. A value of 10
			// or 11 instead shows a fixed localized text, and -1 leaves the combo untouched.
			if (formatValue != -1 && formatValue != 10 && formatValue != 11)
			{
				comboBox.SelectedIndex = formatValue;
			}
			else
			{
				if (formatValue == 10)
				{
					String formatString = HclApp.StringManager.GetString("IDS_ETC");
					comboBox.SetNoneEditableText(new Hnc.Controls.Data(formatString));
				}
				else if (formatValue == 11)
				{
					String formatString = HclApp.StringManager.GetString("IDS_UserDefine");
					comboBox.SetNoneEditableText(new Hnc.Controls.Data(formatString));
				}
			}
		}
	}
}
