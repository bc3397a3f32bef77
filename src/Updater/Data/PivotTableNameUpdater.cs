/*
 * Fills an Edit widget with the pivot table name supplied by the current frame's UIHelper. It
 * returns without any change when there is no frame, no helper, or the widget is not an Edit.
 */
namespace Hcl.Updater.Data
{
    class PivotTableNameUpdater : HclUpdater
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

            edit.Text = uiHelper.APivotTableNameUpdateUI();
        }
    }
}
