/*
 * Disables the widget while book protection is enabled, the document is in editing mode, or a
 * pick-range dialog is running. Otherwise the override changes nothing.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class TabColorButtonUpdater : HclUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			// Without a current frame the update ends before the document proxy is touched.
			if (HclApp.Instance.Current == null)
				return;
			HclAppModule.HclDocProxy docProxy = HclApp.Instance.Current.DocProxy;

			bool bProtected = docProxy.GetEnableBookProtection();
			bool bEdting = docProxy.IsEditingMode();
			bool bDlgRunning = HclApp.Instance.Current.FrameProxy.GetRunningPickRangeDialog(true);

			if (bProtected || bEdting || bDlgRunning)
			{
				widget.IsEnabled = false;
				return;
			}
		}
	}
}
