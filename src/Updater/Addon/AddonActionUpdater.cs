using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;


using System.Windows.Threading;


using Hnc.Office.Util;

namespace Hcl.Updater.Addon {
	/// <summary>
	/// Binds a toolbar widget to an add-on action and refreshes it only while an action id is
	/// registered for that widget id.
	/// </summary>
	class AddonActionUpdater : HclUpdater {
		public override void Update(Hnc.Controls.Widgets.Widget widget, int flag) {
			if (!FrameAutomationUtil.IsUpdateWiget(widget))
				return;


			int actionId = HclAppModule.HclAddonActionManagerProxy.GetActionId(widget.Id);

			// A non-positive id means no add-on action is registered; the widget is disabled
			// rather than hidden, and only when it is still enabled.
			if (actionId <= 0) {
				if (widget.IsEnabled) {
					//Widget hide이면 serialize 할 때 문제가 발생한다!
					//serialize 할 때에는 widget.IsEnabled 값이 변경되어 있지 않아야 한다.
					widget.IsEnabled = false;
				}
				return;
			}

			// The action id is stored on the command before the base update runs, so the base
			// update sees the add-on action.
			if (widget != null && widget.CommandRef is HclCommand) {
				HclCommand cmd = widget.CommandRef as HclCommand;

				cmd.ActionId = actionId;

				base.Update(widget, flag);
			}
		}

		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag) {
			if (!FrameAutomationUtil.IsUpdateWiget(widget))
				return;
			int actionId = HclAppModule.HclAddonActionManagerProxy.GetActionId(widget.Id);

			// Same guard as in Update, because OnUpdate can also be reached without passing
			// through Update.
			if (actionId <= 0) {
				if (widget.IsEnabled) {
					//Widget hide이면 serialize 할 때 문제가 발생한다!
					//serialize 할 때에는 widget.IsEnabled 값이 변경되어 있지 않아야 한다.
					widget.IsEnabled = false;
				}
				return;
			}

			// The image and the UI state are both keyed by the resolved action id, not by the
			// widget id.
			FrameAutomationUtil.SetImage(widget, actionId);
			FrameAutomationUtil.UpdateUI(widget, actionId);
		}
	}
}
