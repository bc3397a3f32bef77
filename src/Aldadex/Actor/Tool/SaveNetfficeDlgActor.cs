using Talretec.Controls.Views;
using TalretecOfficeModule;
using TalretecParameterSetModule;
using AldadexAppModule;
using System.IO;
using Aldadex.Define;

namespace Aldadex.Actor.Tool
{
    /// <summary>
    /// Save to the cloud drive, asking for a login first when no session exists.
    /// </summary>
    class SaveNetfficeDlgActor : AldadexParamActor
    {
        /// <summary>
        /// Always reports 1, whatever the parameter set holds.
        /// </summary>
        protected override int OnModify(TalretecParameterSet set)
        {
            return 1;
        }
        protected override bool OnExecute(TalretecParameterSet set)
        {
            // "Netffice 드라이브"에 연결되어 있는지 확인
            NetfficeUtilProxy netfficeUtilProxy = new NetfficeUtilProxy();
            bool isConnected = netfficeUtilProxy.FindSessionByNetfficeDriveUrl();
            if (isConnected)
            {
                this.OpenNetfficeFileDialog();
            }
            else
            {
                using (Talretec.Office.Dlg.NetfficeLoginWebViewDlg dlg = new Talretec.Office.Dlg.NetfficeLoginWebViewDlg(AldadexDlgApp.ControlEngine))
                {
                    // The save dialog opens only after a successful login; a cancelled login ends
                    // silently.
                    if (dlg.ShowDialog().GetValueOrDefault() == true)
                    {
                        this.OpenNetfficeFileDialog();
                    }
                }
            }

            // Returns true even when the login or the save dialog is cancelled.
            return true;
        }

        private void OpenNetfficeFileDialog()
        {
            Talretec.Controls.Engine engine = AldadexDlgApp.ControlEngine;

            AldadexFrame aldadexFrame = AldadexApp.Instance.Current;
            if (aldadexFrame == null)
            {
                return;
            }

            // 파일명은 저장시에 기본적으로 현재 파일 이름을 보여줌.
            string s = aldadexFrame.GetDocumentTitle();
            string filename;
            // With an empty title, the raw title is used again rather than passed to
            // Path.GetFileName.
            if (s != null && s != "")
            {
                filename = Path.GetFileName(s);
            }
            else
            {
                filename = aldadexFrame.GetDocumentTitle();
            }

            // netffice 파일 저장 다이얼로그
            Aldadex.Dialog.NetfficeFileDlg dlg = new Aldadex.Dialog.NetfficeFileDlg(engine, Talretec.Office.Dlg.CommonNetfficeFileDlg.NetfficeDlgType.SAVE, this.Marker);
            string saveFilter = AldadexUtilProxy.GetSaveFilter();
            dlg.AddFilter(saveFilter);
            dlg.SetDefaultFileName(filename);

            string pathName;
            AldadexDef.AldadexFileType type;
            if (dlg.ShowDialog().GetValueOrDefault() == true)
            {
                pathName = dlg.GetPathName();
                if (!string.IsNullOrEmpty(pathName))
                {
                    // The dialog's filter index is zero-based, while GetSaveFileType takes a
                    // one-based index.
                    type = (AldadexDef.AldadexFileType)AldadexUtilProxy.GetSaveFileType(dlg.GetFileTypeIndex() + 1);
                    AldadexApp.Instance.Current.SaveDocument(512, pathName, type);
                }
            }

            dlg.Dispose();
        }
    }
}
