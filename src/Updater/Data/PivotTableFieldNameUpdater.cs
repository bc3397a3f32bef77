/*
 * Fills an Edit widget with the pivot table field text supplied by the current frame's UIHelper.
 */
namespace Hcl.Updater.Data
{
    class PivotTableFieldNameUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            Hcl.HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            Hnc.Controls.Widgets.Edit edit = widget as Hnc.Controls.Widgets.Edit;
            if (edit == null)
            {
                return;
            }

            edit.Text = uiHelper.APivotTableFieldUpdateUI();
            // A null or empty text disables the edit. A non-empty text leaves the enabled state
            // unchanged rather than re-enabling it.
            if (edit.Text == null || edit.Text.Length == 0)
            {
                edit.IsEnabled = false;
            }
        }
    }
}
