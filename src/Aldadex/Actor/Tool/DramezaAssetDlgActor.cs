using System;
using Aldadex.Dialog;
using Talretec.Controls;
using Talretec.Controls.Views;

namespace Aldadex.Actor.Tool
{
    /// <summary>
    /// Shows the contents download dialog modally, then disposes it.
    /// </summary>
    class DramezaAssetDlgActor : Talretec.Controls.IActor
    {
         #region 멤버 메소드

        public bool Run(RunEventArgs args)
        {
            IxladorContentsDownloadDlg dlg = new IxladorContentsDownloadDlg(AldadexDlgApp.ControlEngine);
            dlg.ShowDialog();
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
