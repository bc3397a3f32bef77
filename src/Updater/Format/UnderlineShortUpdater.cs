/*
 * Enables the widget only with a current frame and UI helper, and only when GetSelectedChartForm
 * returns -1.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class UnderlineShortUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;

			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if (helper == null)
				return false;

			//当选中对象为chart时，使该按钮不可以使用
			if (helper.GetSelectedChartForm() != -1)
				return false;

			return true;
		}
	}
}
