/*
 * Lets the user pick a file on a remote drive and open it. If a drive session already exists, the
 * open dialog appears at once. Otherwise a login dialog comes first, and the open dialog follows
 * only if login reports success. The picked path is then opened as an import through
 * HclFileManager.
 */
using Hnc.Controls;
using Hnc.Controls.Views;
using HncOfficeModule;
using HncParameterSetModule;
using HclAppModule;

namespace Hcl.Actor.Tool
{
    class LoadNetfficeDlgActor : HclParamActor
    {
        protected override int OnModify(HncParameterSet set)
        {
            // Reports OK without looking at the set.
            return (int)ModalReturn.OK;
        }
        protected override bool OnExecute(HncParameterSet set)
        {
            // "Netffice 드라이브"에 연결되어 있는지 확인
            NetfficeUtilProxy netfficeUtilProxy = new NetfficeUtilProxy();

            bool isConnected = netfficeUtilProxy.FindSessionByNetfficeDriveUrl();
            if (isConnected)  // 로그인이 되어 있는 상태
            {
                this.OpenNetfficeFileDialog();
            }
            else              // 로그인이 되어 있지 않는 상태
            {
                using (Hnc.Office.Dlg.NetfficeLoginWebViewDlg dlg = new Hnc.Office.Dlg.NetfficeLoginWebViewDlg(HclDlgApp.ControlEngine))
                {
                    // GetValueOrDefault turns a null result into false, so only an explicit true
                    // continues.
                    if (dlg.ShowDialog().GetValueOrDefault() == true)
                    {
                        this.OpenNetfficeFileDialog();
                    }
                }

            }

            // Reports true whether or not login succeeded or a file was opened.
            return true;
        }

        private void OpenNetfficeFileDialog()
        {
            Engine engine = HclDlgApp.ControlEngine;

            // netffice 파일 열기 다이얼로그.
            Hcl.Dialog.NetfficeFileDlg dlg = new Hcl.Dialog.NetfficeFileDlg(engine, Hnc.Office.Dlg.CommonNetfficeFileDlg.NetfficeDlgType.OpenFileDlg, this.Marker);
            string allFilter = engine.StringManager.GetString("IDS_FILE_FILTER_ALL");
            dlg.AddFilter(allFilter);
            string openFilter = HclUtilProxy.GetOpenFilter();
            dlg.AddFilter(openFilter);
            dlg.SetDefaultExt(".cell");
            string pathName;
            // A cancelled dialog or an empty path opens nothing, and the dialog is still disposed
            // below.
            if (dlg.ShowDialog().GetValueOrDefault() == true)
            {
                pathName = dlg.GetPathName();
                if (!string.IsNullOrEmpty(pathName))
                {
                    // Opens as an import, which HclFileManager opens in a new frame rather than in
                    // the current one.
                    HclFileManager.Instance.OpenDocument(HclApp.Instance.Current, pathName, (uint)Define.HclDef.OpenType.Import, 0x00020000, null);
                }
            }

            dlg.Dispose();
        }
    }
}
