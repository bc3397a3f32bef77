/*
 * Handles what happens after downloads and file dialogs in the launcher. When a download batch of
 * the "HCELL_FORM" category finishes, both the download dialog and the workspace download panel
 * set LauncherNewDocument.NeedUpdate. They then merge each file's thumbnail name into the DOWNLOAD
 * section of madang.ini in the managing folder: they read the old section, overlay the new entries
 * and rewrite the whole section. LauncherNetfficePanel adapts the shared open/save panel to
 * spreadsheet documents. It picks the file-type list and the default index for each mode, and
 * passes the chosen path to the file manager or to the frame's save.
 */
using System;
using System.Collections.Generic;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;
using Hnc.Controls.Native;
using Office = Hnc.Office;
using Hcl;
using HclDef = Hcl.Define.HclDef;
using Hnc.Office.Dlg;
using System.IO;
using System.Text;

namespace Hcl.Dialog
{
    /// <summary>
    /// <hr/>
    /// <b>콘텐츠 다운로드 다이얼로그 클래스</b>
    /// <hr/>
    /// </summary>
    public class HcellContentsDownloadDlg : Office.Dlg.ContentsDownloadDlg
    {
        #region 생성자 및 소멸자
        public HcellContentsDownloadDlg(Engine engine) : base(engine)
        {
        }
        #endregion
        #region 이벤트

        protected override void OnComplateDownload(IList<Office.Dlg.Item> items)
        {
            base.OnComplateDownload(items);

            // The whole batch is classified by its first item, so items must hold at least one
            // entry, and a mixed batch follows the first item's category.
            string category = items[0].category;

            if (category == "HCELL_FORM")
            {
                LauncherNewDocument.NeedUpdate = true;

                string folder = GetManagingFolder(items[0].category);

                Dictionary<string, string> downloads = new Dictionary<string, string>();

                string infoPath = string.Format("{0}\\{1}", folder, "madang.ini");
                if (File.Exists(infoPath))
                {
                    FileStream fs1 = new FileStream(infoPath, FileMode.Open);
                    // The buffer size is the file length in bytes plus 2048, e.g. a 1000-byte file
                    // gives a 3048-byte buffer.
                    long arrLength = fs1.Length + 2048;
                    fs1.Close();
                    byte[] iniArr = new byte[arrLength];

                    // GetPrivateProfileSection fills the buffer with key=value strings, each ended
                    // by a nul character. After decoding as UTF-16, trimming the trailing nuls and
                    // splitting on nul, each string is one entry.
                    NativeMethods.GetPrivateProfileSection("DOWNLOAD", iniArr, (int)arrLength, infoPath);
                    string returnValue = Encoding.Unicode.GetString(iniArr).Trim(new char[] { '\0' });
                    string[] values = returnValue.Split(new char[] { '\0' });
                    foreach (string value in values)
                    {
                        // Strings without '=' are dropped. For "a=b=c" only "b" is kept as the
                        // value, because Split places the rest in later parts.
                        string[] split = value.Split(new char[] { '=' });
                        if (split.Length > 1)
                            downloads.Add(split[0], split[1]);
                        split = null;
                    }
                }
                else
                {
                    // When madang.ini does not exist yet, an empty file is created through a
                    // UTF-16 writer, matching the Encoding.Unicode decoding on the read path.
                    FileStream fs = new FileStream(infoPath, FileMode.CreateNew);
                    StreamWriter sw = new StreamWriter(fs, Encoding.Unicode);
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }

                foreach (Office.Dlg.Item value in items)
                {
                    // The key is filename and extention joined with no separator. An existing key
                    // is removed first, so a repeated download replaces its thumbnail name instead
                    // of making Dictionary.Add throw.
                    string valueFilename = value.filename + value.extention;
                    if (downloads.ContainsKey(valueFilename))
                        downloads.Remove(valueFilename);
                    downloads.Add(valueFilename, value.thumbFileName);
                    valueFilename = null;
                }

                // A null key deletes the whole DOWNLOAD section, which is then rewritten from the
                // merged dictionary. Old entries that were not downloaded again survive, and new
                // values win over old ones.
                NativeMethods.WritePrivateProfileString("DOWNLOAD", null, null, string.Format("{0}\\{1}", folder, "madang.ini"));
                foreach (KeyValuePair<string, string> value in downloads)
                {
                    NativeMethods.WritePrivateProfileString("DOWNLOAD", value.Key, value.Value, string.Format("{0}\\{1}", folder, "madang.ini"));
                }
            }
        }

        /// <summary>
        /// The disposed flag makes a second Dispose call return without calling base.Dispose again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            base.Dispose(disposing);

            disposed = true;
        }
        private bool disposed = false;

        #endregion
    }

    #region ContentsDownloadPanel

    /// <summary>
    /// <hr/>
    /// <b>작업영역에 추가될 콘텐츠 다운로드 패널 클래스</b>
    /// <hr/>
    /// </summary>
    public class HcellContentsDownloadPanel : Office.Dlg.ContentsDownloadPanel
    {
        #region 생성자 및 소멸자

        public HcellContentsDownloadPanel(Engine engine) : base(engine)
        {
        }

        #endregion
        #region 이벤트

        /// <summary>
        /// Performs the same merge into madang.ini as HcellContentsDownloadDlg.OnComplateDownload;
        /// the two bodies differ only in nulling locals, so keep both in step when changing either.
        /// </summary>
        protected override void OnComplateDownload(IList<Office.Dlg.Item> items)
        {
            base.OnComplateDownload(items);

            string category = items[0].category;

            if (category == "HCELL_FORM")
            {
                LauncherNewDocument.NeedUpdate = true;

                string folder = GetManagingFolder(items[0].category);

                Dictionary<string, string> downloads = new Dictionary<string, string>();

                string infoPath = string.Format("{0}\\{1}", folder, "madang.ini");
                if (File.Exists(infoPath))
                {
                    FileStream fs1 = new FileStream(infoPath, FileMode.Open);
                    long arrLength = fs1.Length + 2048;
                    fs1.Close();
                    byte[] iniArr = new byte[arrLength];

                    NativeMethods.GetPrivateProfileSection("DOWNLOAD", iniArr, (int)arrLength, infoPath);
                    string returnValue = Encoding.Unicode.GetString(iniArr).Trim(new char[] { '\0' });
                    string[] values = returnValue.Split(new char[] { '\0' });
                    foreach (string value in values)
                    {
                        string[] split = value.Split(new char[] { '=' });
                        if (split.Length > 1)
                            downloads.Add(split[0], split[1]);
                    }
                }
                else
                {
                    FileStream fs = new FileStream(infoPath, FileMode.CreateNew);
                    StreamWriter sw = new StreamWriter(fs, Encoding.Unicode);
                    sw.Close();
                    fs.Close();
                }

                foreach (Office.Dlg.Item value in items)
                {
                    string valueFilename = value.filename + value.extention;
                    if (downloads.ContainsKey(valueFilename))
                        downloads.Remove(valueFilename);
                    downloads.Add(valueFilename, value.thumbFileName);
                }

                NativeMethods.WritePrivateProfileString("DOWNLOAD", null, null, string.Format("{0}\\{1}", folder, "madang.ini"));
                foreach (KeyValuePair<string, string> value in downloads)
                {
                    NativeMethods.WritePrivateProfileString("DOWNLOAD", value.Key, value.Value, string.Format("{0}\\{1}", folder, "madang.ini"));
                }
            }
        }

        #endregion
    }

    #endregion

    #region NetfficePanel
    /// <summary>
    /// HCell's NetfficePanel class
    /// </summary>
    public class LauncherNetfficePanel : Office.Dlg.CommonNetfficePanel
    {
        /// <summary>
        /// Open mode preselects file type 1 and every other mode preselects type 0; OnInit applies
        /// the choice after base initialisation.
        /// </summary>
        public LauncherNetfficePanel(Engine engine, NetfficeType type) : base(engine, type)
        {
            if (type == NetfficeType.Open)
            {
                defaultFileTypeIndex = 1;
            }
            else
            {
                defaultFileTypeIndex = 0;
            }
        }
        public override void OnInit()
        {
            base.OnInit();

            SetFileTypeComboSelectedIndex(defaultFileTypeIndex);

            // Open mode sets the default extension to ".cell"; the other mode hides the password
            // button instead.
            if (netfficeType == NetfficeType.Open)
            {
                defaultOpenExt = ".cell";
            }
            else
            {
                passwordButton.Visibility = AttrType.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Returns alternating description and pattern entries, as produced by splitting a filter
        /// string on '|'.
        /// </summary>
        public override string[] GetFileTypeList()
        {
            string[] filterStrings;
            if (netfficeType == NetfficeType.Open)
            {
                //ex) "Excel files (*.xls) | *.xls | All files (*.*)"
                string filter = HclAppModule.HclUtilProxy.GetOpenFilter();
                string filterAll = Engine.StringManager.GetString("IDS_FILE_FILTER_ALL", false);
                
                StringBuilder builder = new StringBuilder();
                builder.Clear();
                // The all-files filter string is placed before the open filter, so it forms the
                // first description/pattern pair.
                builder.AppendFormat("{0}{1}", filterAll, filter);
                filter = builder.ToString();

                // One trailing '|' is cut off so that Split does not leave an empty last entry.
                if (filter[filter.Length - 1] == '|')
                {
                    filter = filter.Substring(0, filter.Length - 1);
                }
                filterStrings = filter.Split(new char[] { '|' });
            }
            else
            {
                //ex) "Excel 통합문서(*.xlsx;*.xlsm)|*.xlsx|Excel 매크로 사용 통합문서(*.xlsm)|*.xlsm"
                string filter = HclAppModule.HclUtilProxy.GetSaveFilter();
                // The same trailing '|' trim is applied to the save filter before splitting.
                if (filter[filter.Length - 1] == '|')
                {
                    filter = filter.Substring(0, filter.Length - 1);
                }
                filterStrings = filter.Split(new char[] { '|' });

                //ex) "Excel 통합문서(*.xlsx), Excel 매크로 사용 통합문서(*.xlsm)"
                for (int i = 1; i < filterStrings.Length; i += 2)
                {
                    // Odd indexes hold patterns, and only the first ';'-separated pattern is kept,
                    // with '*' removed. For example, "Book(*.xlsx;*.xlsm)|*.xlsx;*.xlsm" splits
                    // into two entries, and the second becomes ".xlsx".
                    string[] patterns = filterStrings[i].Split(new char[] { ';' });
                    filterStrings[i] = patterns[0].Replace("*", "");
                }
            }

            return filterStrings;
        }

        public override void OnOk_Open(string filePath)
        {
            // Opens the chosen path as a new document in the current frame with the default frame
            // options.
            HclFileManager.Instance.OpenDocument(HclApp.Instance.Current, filePath, (uint)HclDef.OpenType.New, (uint)HclDef.FrameOpenOption.Default, null);
        }

        public override void OnOk_Save(string filePath)
        {
            // The combo index is shifted by one before the lookup, so the first entry (index 0)
            // asks GetSaveFileType for type 1.
            HclDef.HclFileType fileType = (HclDef.HclFileType)HclAppModule.HclUtilProxy.GetSaveFileType(GetFileTypeComboSelectedIndex() + 1);
            HclApp.Instance.Current.SaveDocument( (uint)HclDef.HclSaveType.New, filePath, fileType);
        }

        public override void OnPasswordButton()
        {
            // Runs the DocPasswordDlg actor with the current frame's marker.
            HclApp.ActorManager.Run("DocPasswordDlg", HclApp.Instance.Current.FrameProxy.GetMarker());
        }
    }
    #endregion
}
