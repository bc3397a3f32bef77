/*
 * Sets a checkable widget's check state from OnIsChecked, which by default asks the current frame
 * whether ActionId is checked. Widgets that are not checkable are ignored.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater
{
	class HclCheckableUpdater : HclUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			if (!(widget is ICheckable))
				return;

			ICheckable check = widget as ICheckable;
			check.IsChecked = OnIsChecked();
		}

		protected virtual bool OnIsChecked()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;

			return frame.IsCheckedAction(ActionId);
		}
	}
}
