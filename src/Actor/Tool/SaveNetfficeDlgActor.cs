/*
 * Lets the user save the current document to a remote drive. When no drive session exists, a login
 * dialog runs first, and the save dialog opens only if login reports success. The dialog is
 * pre-filled with the document's file name. The chosen path and file type go to the current
 * frame's SaveDocument.
 */
using Hnc.Controls.Views;
using HncOfficeModule;
using HncParameterSetModule;
using HclAppModule;
using System.IO;
using Hcl.Define;

namespace Hcl.Actor.Tool
{
    class SaveNetfficeDlgActor : HclParamActor
    {
        /// <summary>
        /// Always reports ModalReturn.OK, whatever the parameter set holds, so OnExecute always runs.
        /// </summary>
        protected override int OnModify(HncParameterSet set)
        {
            return (int)Hnc.Controls.ModalReturn.OK;
        }
        protected override bool OnExecute(HncParameterSet set)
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
                using (Hnc.Office.Dlg.NetfficeLoginWebViewDlg dlg = new Hnc.Office.Dlg.NetfficeLoginWebViewDlg(HclDlgApp.ControlEngine))
                {
                    // A null or false result from the login dialog skips the save dialog.
                    if (dlg.ShowDialog().GetValueOrDefault() == true)
                    {
                        this.OpenNetfficeFileDialog();
                    }
                }
            }

            // Reports true even when nothing was saved.
            return true;
        }

        private void OpenNetfficeFileDialog()
        {
            Hnc.Controls.Engine engine = HclDlgApp.ControlEngine;

            HclFrame aldadexFrame = HclApp.Instance.Current;
            // Without a current frame there is nothing to save, so no dialog appears.
            if (aldadexFrame == null)
            {
                return;
            }

            // 파일명은 저장시에 기본적으로 현재 파일 이름을 보여줌.
            string title = aldadexFrame.GetDocumentTitle();
            string filename;
            // A non-empty title is cut to its last path segment, e.g. C:\docs\a.cell becomes
            // a.cell.
            if (title != null && title != "")
            {
                filename = Path.GetFileName(title);
            }
            else
            {
                // Reads the title again, so the default name stays null or empty here.
                filename = aldadexFrame.GetDocumentTitle();
            }

            // netffice 파일 저장 다이얼로그
            Hcl.Dialog.NetfficeFileDlg dlg = new Hcl.Dialog.NetfficeFileDlg(engine, Hnc.Office.Dlg.CommonNetfficeFileDlg.NetfficeDlgType.SaveFileDlg, this.Marker);
            string saveFilter = HclUtilProxy.GetSaveFilter();
            dlg.AddFilter(saveFilter);
            dlg.SetDefaultFileName(filename);

            string pathName;
            HclDef.HclFileType type;
            if (dlg.ShowDialog().GetValueOrDefault() == true)
            {
                pathName = dlg.GetPathName();
                if (!string.IsNullOrEmpty(pathName))
                {
                    // The lookup receives the dialog's file-type index plus one, so index 0 is
                    // looked up as 1.
                    type = (HclDef.HclFileType)HclUtilProxy.GetSaveFileType(dlg.GetFileTypeIndex() + 1);
                    // Saves through HclApp.Instance.Current as read at this point, not through the
                    // frame captured above.
                    HclApp.Instance.Current.SaveDocument(512, pathName, type);
                }
            }

            dlg.Dispose();
        }
    }
}
