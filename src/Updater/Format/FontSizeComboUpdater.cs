/*
 * Converts the helper's current font size into the spin combo's own unit and shows it as the combo
 * value.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hcl.Define;
using Hnc.Controls.Native;


namespace Hcl.Updater.Format
{
	class FontSizeComboUpdater : HclUpdater
	{
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			SpinCombo comboBox = widget as SpinCombo;
			if (widget == null)
				return;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return;

			// The helper value is first divided by 100, so 1100 becomes 11.0. It is then converted
			// from CHAR units using the combo's base unit and ratio.
			double val = uiHelper.GetCurrentFontSize() / 100.0;
			val = UnitTypeConverter.ToLogical(val, Hnc.Controls.Native.UnitType.CHAR, comboBox.BaseUnit, comboBox.Ratio);
			comboBox.Cur = val;
		}
	}
}
