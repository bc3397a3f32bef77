/*
 * Rebuilds the recent-file list so that it keeps only entries whose files still exist. The list is
 * read, reversed and cleared, then surviving entries are added back one at a time. Entries of
 * other applications are kept unchecked when the shared other-app list is not in use. Netffice web
 * paths are checked on the server while a session is valid; other paths are checked on disk, and a
 * missing file's shortcut is deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hnc.Controls;
using System.IO;
using Hnc.Controls.Manager;
using HncOfficeModule;
using Hnc.Util;

namespace Hcl.Actor.File
{
    class DeleteNonFileActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            List<RecentFileData> list = args.Engine.RecentManager.GetRecentFileListInfos();
            // Reversed before the list is cleared and refilled, so entries are added back in the
            // reverse of the order returned.
            list.Reverse();

            args.Engine.RecentManager.ClearRecentFileList();

            bool useOtherAppList = args.Engine.FrameSite.UseOtherAppRecentFileList;

            foreach (RecentFileData recentFile in list)
            {
                if (!useOtherAppList && recentFile.AppName != args.Engine.PathManager.AppName)
                {
                    args.Engine.RecentManager.AddRecentFileList(recentFile);
                    continue;
                }

                NetfficeUtilProxy netfficeUtilProxy = new NetfficeUtilProxy();

                if (netfficeUtilProxy.IsSessionValid() == 1 && PathUtil.IsWebPath(recentFile.PathName) && recentFile.PathName.Contains("netffice"))
                {
                    // The path after the drive root is split at its slashes. Example: a remainder
                    // of /proj/a/b.hwp gives project proj and file name /a/b.hwp, keeping the
                    // leading slash.
                    int rootLen = netfficeUtilProxy.GetNetfficeDriveRootItem().GetUrlPath().Length;
                    string strProjName = recentFile.PathName.Remove(0, rootLen).Split('/')[1];
	                string strFileName = recentFile.PathName.Remove(0, rootLen + strProjName.Length + 1);

                    if (netfficeUtilProxy.FileExists(strProjName, strFileName) == 1)
                        args.Engine.RecentManager.AddRecentFileList(recentFile);
                }
                else
                {
                    if (System.IO.File.Exists(recentFile.PathName))
                        args.Engine.RecentManager.AddRecentFileList(recentFile);

                    else // Pathname 에 해당되는 파일이 없으면 제거
                    {
                        // The shortcut name is the file name plus .lnk in the app-data recent
                        // folder. The entry itself is dropped simply by not being added back.
                        string szRecentLink = args.Engine.PathManager.AppDataRecentDir + Path.GetFileName(recentFile.PathName) + ".lnk";

                        if (System.IO.File.Exists(szRecentLink))
                            System.IO.File.Delete(szRecentLink);
                    }
                }
            }

            list.Clear();
            list = null;

            return true;
        }
    }
}
