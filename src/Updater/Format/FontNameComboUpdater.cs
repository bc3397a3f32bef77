/*
 * Shows the current font name in a font combo, sets its type icon and enables it. The text is left
 * alone while the drop-down is open.
 */
using Hnc.Office.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class FontNameComboUpdater : HclUpdater
	{
		/// <summary>
		/// Icon index passed to SetTypeIcon on every update.
		/// </summary>
		private const int fontImageIndex = 6;

		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			FontNameCombo comboBox = widget as FontNameCombo;
			if (widget == null)
				return;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return;

			if (!comboBox.IsDropDownOpen)
				comboBox.Text = uiHelper.GetCurrentFont();

			comboBox.SetTypeIcon(fontImageIndex);
			comboBox.IsEnabled = true;
		}
	}
}
