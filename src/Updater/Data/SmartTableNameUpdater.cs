using Hnc.Controls.Widgets;

namespace Hcl.Updater.Data
{
    class SmartTableNameUpdater : HclUpdater
    {
        /// <summary>
        /// Shows the table name from the UI helper; without a frame, helper or edit widget nothing
        /// changes.
        /// </summary>
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            HclAppModule.HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            Edit edit = widget as Edit;
            if (edit == null)
            {
                return;
            }

            edit.Text = uiHelper.ASmartTableNameUpdateUI();
        }
    }
}
