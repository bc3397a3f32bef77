/*
 * Opens the file picked in a recent-file list sender. Netffice entries need a drive session: an
 * existing one is reused, otherwise a login dialog is shown and cancelling it fails the run. The
 * file is then checked on the server, and a missing file gives a warning instead of opening. Local
 * entries open directly, read-only when the file info says so. In both cases a showing launcher is
 * closed before opening.
 */
using System;
using Hnc.Controls;
using System.IO;


namespace Hcl.Actor.File
{
    class RecentFileListActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            Hnc.Controls.Widgets.RecentFileList recentFileList = (args.Sender as Hnc.Controls.Widgets.RecentFileList);

            if (recentFileList != null)
            {
                if (recentFileList.SelectedData.IsNetffice == true)
                {
                    bool result = false;
                    HncOfficeModule.NetfficeUtilProxy netfficeUtilProxy = new HncOfficeModule.NetfficeUtilProxy();

                    if (netfficeUtilProxy.FindSessionByNetfficeDriveUrl() == true)
                    {
                        result = Hnc.Office.Util.PathUtil.NetfficeFileExist(recentFileList.CurrentWebFilePath, netfficeUtilProxy);
                    }

                    else
                    {
                        // The dialog is disposed on both outcomes; only a confirmed login goes on
                        // to check the file.
                        Hnc.Office.Dlg.NetfficeLoginWebViewDlg netfficeLoginDlg = new Hnc.Office.Dlg.NetfficeLoginWebViewDlg(HclApp.ControlEngine);
                        if (netfficeLoginDlg.ShowDialog() == true)
                        {
                            result = Hnc.Office.Util.PathUtil.NetfficeFileExist(recentFileList.CurrentWebFilePath, netfficeUtilProxy);
                            netfficeLoginDlg.Dispose();
                            netfficeLoginDlg = null;
                        }
                        else
                        {
                            netfficeLoginDlg.Dispose();
                            netfficeLoginDlg = null;
                            return false;
                        }
                    }

                    if (result)
                    {
                        // The launcher is closed only on the opening path, not when a warning is
                        // shown.
                        if (HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.IsShow())
                            HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.Close();

                        HclFileManager.Instance.OpenDocument(null, recentFileList.CurrentWebFilePath, false);
                    }
                    else
                    {
                        // The warning formats IDS_FileNotExist with the web path.
                        string sFileNotExist = HclApp.ControlEngine.StringManager.GetFormatString("IDS_FileNotExist");
                        string sMessage = String.Format(sFileNotExist, recentFileList.CurrentWebFilePath);
                        HclApp.ControlEngine.Framework.WarningMessage(sMessage);
                    }

                    netfficeUtilProxy = null;
                }
                else
                {
                    if (HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.IsShow())
                        HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.Close();
                        
                    // Local files are not checked for existence here; the read-only flag comes
                    // from the file info.
                    HclFileManager.Instance.OpenDocument(null, recentFileList.CurrentFileInfo.FullName, recentFileList.CurrentFileInfo.IsReadOnly);
                }

                // Returns true even when a warning was shown; only a cancelled login or a sender
                // that is not a recent-file list gives false.
                return true;
            }

            return false;
        }
    }
}
