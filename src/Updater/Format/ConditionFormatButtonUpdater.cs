/*
 * Enables the widget only while a current frame exists and that frame reports action 54548 as
 * enabled.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class ConditionFormatButtonUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;

			if (frame.IsEnabledAction(54548) == false)
				return false;

			return true;
		}
	}
}
