/*
 * Clears the selection on every update by setting SelectedIndex to -1 whenever the widget
 * implements ISelectEditable.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class ConditionFormatDatabarUpdater : HclUpdater
	{
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			if (!(widget is ISelectEditable))
				return;

			ISelectEditable selectEditable = (widget as ISelectEditable);

			selectEditable.SelectedIndex = -1;
		}
	}
}
