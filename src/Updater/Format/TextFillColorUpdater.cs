/*
 * Shows the TextFillColor app property on a color button. The button is disabled when there is no
 * frame or helper, or when a chart form other than -1 is selected.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class TextFillColorUpdater : HclColorButtonUpdater
	{
		public TextFillColorUpdater()
			: base((uint)Hcl.HclAppProperty.Key.TextFillColor)
		{
		}

		protected override bool OnIsEnabled()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return false;

			//当选中对象为chart时，使该按钮不可以使用
			if (uiHelper.GetSelectedChartForm() != -1)
				return false;

			return true;
		}
	}
}
