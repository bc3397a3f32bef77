/*
 * For select-editable widgets, runs the OnInit hook first and then sets SelectedIndex from the
 * subclass's OnGetSelectedIndex for the widget id. Other widgets are ignored.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater
{
	abstract class HclSelectEditableUpdater : HclUpdater
	{
		protected abstract int OnGetSelectedIndex(string id);
		protected override void OnUpdate(Widget widget, int flag)
		{
			if (!(widget is ISelectEditable))
				return;

			OnInit(widget);

			ISelectEditable selectEditable = widget as ISelectEditable;
			selectEditable.SelectedIndex = OnGetSelectedIndex(selectEditable.Id);
		}

		protected virtual void OnInit(Widget widget)
		{
		}
	}
}
