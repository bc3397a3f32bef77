/*
 * Shows a content-download dialog modally and reports success whatever the dialog returns;
 * disposing the actor does nothing.
 */
using System;
using Hcl.Dialog;
using Hnc.Controls;
using Hnc.Controls.Views;

namespace Hcl.Actor.Tool
{
    class DramezaAssetDlgActor : Hnc.Controls.IActor
    {
         #region 멤버 메소드

        public bool Run(RunEventArgs args)
        {
            HcellContentsDownloadDlg dlg = new HcellContentsDownloadDlg(HclDlgApp.ControlEngine);
            dlg.ShowDialog();
            // ShowDialog blocks until the dialog closes, so disposal happens only once the user is
            // done with it.
            dlg.Dispose();
            dlg = null;
            return true;
        }
        #endregion

        #region IDisposable 멤버

        public void Dispose()
        {
            // do nothing..
        }

        #endregion
    }
}
