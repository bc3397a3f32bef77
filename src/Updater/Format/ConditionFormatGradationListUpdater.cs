/*
 * Each update resets an ISelectEditable widget to SelectedIndex -1, so no list entry stays
 * selected.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class ConditionFormatGradationListUpdater : HclUpdater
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
