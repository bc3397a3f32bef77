/*
 * Saves the current document with SaveDocument(128u). The exception is a document whose path
 * contains the netffice server URL while a drive session exists. In that case a netffice save
 * dialog, filtered to PDF and prefilled with the document name ending in .pdf, picks the target,
 * and the document is saved there with 512u as NETFFICE_PDF.
 */
using System;
using System.Linq;
using System.Text;
using Hcl.Define;
using Hnc.Controls;

namespace Hcl.Actor.File
{
    class SaveAsPDFDlgActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            string szPath = frame.GetDocumentFullName();

            if (!String.IsNullOrEmpty(szPath) && szPath.Contains(HclApp.PathManager.NetfficeServerUrl))
            {
                //Netffice Drive open
                HncOfficeModule.NetfficeUtilProxy netfficeUtilProxy = new HncOfficeModule.NetfficeUtilProxy();
                // Without a session, the regular PDF save below runs instead.
                if (netfficeUtilProxy.FindSessionByNetfficeDriveUrl())
                {
                    return OpenNetfficeFileDialog();
                }
            }
            

            return frame.SaveDocument(128u);
        }
        /// <summary>
        /// Example: a document named report.hwp proposes report.pdf. Cancelling, or choosing an
        /// empty path, returns false without saving; the dialog is disposed on every path.
        /// </summary>
        bool OpenNetfficeFileDialog()
        {
            HclFrame frame = HclApp.Instance.Current;
            string szFullName = frame.GetDocumentFullName();

            string strName = System.IO.Path.GetFileName(szFullName);
            strName = System.IO.Path.ChangeExtension(strName, ".pdf");

            Hcl.Dialog.NetfficeFileDlg dlg = new Hcl.Dialog.NetfficeFileDlg(HclApp.ControlEngine, Hnc.Office.Dlg.CommonNetfficeFileDlg.NetfficeDlgType.SaveFileDlg, this.Marker);
            string strPdfFilter = HclApp.ControlEngine.StringManager.GetString("IDS_PDF_FILTER");
            dlg.AddFilter(strPdfFilter);
            dlg.SetDefaultFileName(strName);

            if (dlg.ShowDialog() == true)
            {
                string szPathName = dlg.GetPathName();
                if (!String.IsNullOrEmpty(szPathName))
                {
                    dlg.Dispose();
                    dlg = null;
                    return frame.SaveDocument(512u, szPathName, HclDef.HclFileType.NETFFICE_PDF);
                }
            }

            dlg.Dispose();
            dlg = null;
            return false;
        }
    }
}
