/*
 * Shows the helper's current line spacing in a spin combo, converted into the combo's base unit
 * and ratio.
 */
using System;
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hcl.Define;
using Hnc.Controls.Native;

namespace Hcl.Updater.Format
{
	class LineSpaceComboUpdater : HclUpdater
	{
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
            HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			SpinCombo combo = widget as SpinCombo;
			if (widget == null)
				return;

			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if (helper == null)
				return;

			Double val = helper.GetCurrentLineSpacing();
			// Scaling comes first, so a helper value of 150 becomes 1.5. That scaled number is
			// what ToLogical converts from CHAR units.
			val /= 100;
			val = UnitTypeConverter.ToLogical(val, Hnc.Controls.Native.UnitType.CHAR, combo.BaseUnit, combo.Ratio);
			combo.Cur = val;

		}
	}
}
