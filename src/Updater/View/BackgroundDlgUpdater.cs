/*
 * Sets a button caption to the IDS_DeleteBackGround string when the document proxy reports a sheet
 * picture, and to IDS_BackGround otherwise.
 */
using HclEngineWrapper;

using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;
using HclAppModule;
using Hnc.Controls.Views;

namespace Hcl.Updater.View
{
    class BackgroundDlgUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            Hnc.Controls.Widgets.Button btn = widget as Hnc.Controls.Widgets.Button;

            HclAppModule.HclDocProxy docProxy = null;
            // docProxy is always null at this point, so the proxy comes only from the current
            // frame; with no frame the caption stays as it is.
            if (docProxy == null && HclApp.Instance.Current != null)
                docProxy = HclApp.Instance.Current.DocProxy;
            if (docProxy == null)
                return;

            if (docProxy.IsSetSheetPicture())
                btn.Caption = HclApp.StringManager.GetString("IDS_DeleteBackGround", false);
            else
                btn.Caption = HclApp.StringManager.GetString("IDS_BackGround", false);
        }
    }
}
