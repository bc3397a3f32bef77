/*
 * Creates, opens and titles documents in the application's frames through a single shared
 * instance. NewDocument and the OpenDocument overloads decide whether to reuse the current frame
 * or create a new one, then have the frame's proxy load the file and refresh the layout. The
 * dialog, read-only, shell, drop and PDF entry points all end in the five-parameter OpenDocument,
 * and the shell and drop paths pass their own argument key. SetFrameCaption builds the window and
 * task-bar titles from a file name and folder. The private helpers look up open documents by title
 * and derive new file names, adding a copy header and a bracketed counter and cutting the name at
 * the first invalid character.
 */
using System;
using System.IO;
using System.Text;
using HclDocument = HclAppModule.HclDocument;
using HclMarker = HclAppModule.HclMarker;

namespace Hcl
{
    /// <summary>
    /// Hcl 파일매니저의 클래스 입니다.
    /// </summary>
    class HclFileManager
    {
        /// <summary>
        /// The instance is created on the first read and the same object is returned after that.
        /// </summary>
        public static HclFileManager Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new HclFileManager();
                }
                return s_Instance;
            }
        }
        #region private member

        /// <summary>
        /// Passed as the last argument to the frame proxy's OpenDocument: the first by
        /// OpenDocumentByDrop, the second by OpenDocumentByShell.
        /// </summary>
        private const string FILEARG_KEY_DROPFILE = "dropFile";
        private const string FILEARG_KEY_SHELLOPEN = "shellopen";
        private static HclFileManager s_Instance = null;

        
        #endregion

        #region public member

        /// <summary>
        /// Private, so Instance is the only way to obtain the manager.
        /// </summary>
        private HclFileManager()
        {
        }

        /// <summary>
        /// 새문서 작업을 수행한다.
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool NewDocument(Define.HclDef.FrameMode mode)
        {
            // MultiDocuments always gets a fresh frame. The other modes start from the current
            // frame, which may be null.
            HclFrame frame = HclApp.Instance.Current;

            if (mode == Define.HclDef.FrameMode.MultiDocuments)
            {
                frame = HclApp.Instance.CreateFrame();
            }

            // In SingleDocument mode the current frame is reused only when its document is empty;
            // otherwise a new frame is created so the open work is not replaced.
            if (mode == Define.HclDef.FrameMode.SingleDocument && frame != null && frame.DocProxy != null && !frame.DocProxy.CheckDocumentEmpty())
            {
                frame = HclApp.Instance.CreateFrame();
            }

            // The method returns false only when no frame could be obtained; every later path
            // returns true.
            if (frame == null)
            {
                return false;
            }

            // A zero result is treated as success and the frame is set up and shown. Any other
            // result closes the frame without saving.
            if (frame.NewDocument() == 0)
            {
                // Panel auto-loading is switched off and the window is update-locked while the
                // caption and visibility change. The three panels are then loaded once,
                // explicitly, before auto-loading is turned back on.
                frame.FrameWindow.ToolBoxPanel.IsAutoLoad = false;
                frame.FrameWindow.ToolBarPanel.IsAutoLoad = false;
                frame.FrameWindow.StatusBarPanel.IsAutoLoad = false;
                frame.FrameWindow.IsUpdateLock = true;

                bool updateLauncher = false;
                // The launcher appears only in StartUp mode, only when this is the single frame,
                // and only when the don't-show-again setting for this application name is off.
                if (mode == Define.HclDef.FrameMode.StartUp && 
                    HclApp.FrameManager.GetFrames().Count == 1 && 
                    !((Hnc.Controls.Manager.RecentManager)HclApp.RecentManager).GetLauncherDontShowAgain(HclApp.PathManager.AppName))
                {
                    updateLauncher = true;
                    frame.FrameWindow.Launcher.Show();
                }

                frame.UpdateCaption();
                // NoFrame mode still creates the document but keeps the frame hidden.
                if (mode != Define.HclDef.FrameMode.NoFrame)
                {
                    frame.ShowFrame(true);
                }
                else
                {
                    frame.ShowFrame(false);
                }
                // The lock is released before the launcher's Update(-1), so that refresh happens
                // on an unlocked window.
                frame.FrameWindow.IsUpdateLock = false;
                if (updateLauncher)
                {
                    frame.FrameWindow.Launcher.Update(-1);
                }

                // The tool box loads the menu bar's default tool box id. The tool bar and status
                // bar load their current definitions.
                frame.FrameWindow.ToolBoxPanel.LoadCurrent(frame.FrameWindow.MenuBar.GetDefaultToolBoxId());
                frame.FrameWindow.ToolBarPanel.LoadCurrent();
                frame.FrameWindow.StatusBarPanel.LoadCurrent();

                frame.FrameWindow.ToolBoxPanel.IsAutoLoad = true;
                frame.FrameWindow.ToolBarPanel.IsAutoLoad = true;
                frame.FrameWindow.StatusBarPanel.IsAutoLoad = true;
            }
            else
            {
                // The failed frame is discarded unsaved, yet the method still returns true below.
                frame.CloseFrame(Define.HclDef.FrameSaveOption.NotSave);
            }

            // The framework-wide refresh runs on both the success and the failure path.
            HclApp.Framework.Update(-1);
            return true;
        }

        /// <summary>
        /// 파일열기 대화상자를 띄워 파일을 연다.
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="openattr"></param>
        /// <returns></returns>
        public bool OpenDocument(HclFrame frame = null, uint openattr = 0)
        {
            // When no frame is given, the current frame supplies the marker and the parent window
            // for the dialog.
            if (frame == null)
            {
                frame = HclApp.Instance.Current;
            }

            HclMarker marker = frame.FrameProxy.GetMarker();
            IntPtr parentHwnd = frame.FrameWindow.GetWindowHandle();
            HclFileDialogManager.HclFileDialogInfo fileDlgInfo = null;
            // Returns false when the dialog reports false. The dialog's check boxes add the
            // ReadOnly and OpenAsCopy bits to any bits the caller passed in.
            if (HclFileDialogManager.Instance.OnPopupDialog(out fileDlgInfo, marker, parentHwnd, HclFileDialogManager.Type.Open))
            {
                if (fileDlgInfo == null) return false; // fileDlgInfo가 null로 올 경우 Exception 발생

                if (fileDlgInfo.ReadOnlyChecked)
                {
                    openattr |= (uint)Define.HclDef.FrameOpenOption.ReadOnly;
                }

                if (fileDlgInfo.CopyOpenChecked)
                {
                    openattr |= (uint)Define.HclDef.FrameOpenOption.OpenAsCopy;
                }

                uint opentype = (uint)Define.HclDef.OpenType.New;
                // Each selected file is opened as OpenType.New with the same flags. Individual
                // results are ignored, so true means only that the dialog succeeded.
                foreach (string path in fileDlgInfo.FileNames)
                {
                    OpenDocument(frame, path, opentype, openattr);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// 지정된 파일 경로의 문서를 읽기전용 열기 옵션으로 연다.
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="path"></param>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        public bool OpenDocument(HclFrame frame, string path, bool readOnly)
        {
            // Maps the bool onto the ReadOnly bit. For example, readOnly false gives openattr 0,
            // which means no extra open options.
            uint opentype = (uint)Define.HclDef.OpenType.New;
            uint openattr = readOnly ? (uint)Define.HclDef.FrameOpenOption.ReadOnly : 0;
                
            return OpenDocument(frame, path, opentype, openattr);
        }

        /// <summary>
        /// 지정된 파일 경로의 문서를 열기옵션 대로 연다.
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="path"></param>
        /// <param name="opentype"></param>
        /// <param name="openattr"></param>
        /// <param name="arg"></param>
        /// <returns></returns>
        public bool OpenDocument(HclFrame frame, string path, uint opentype, uint openattr, string arg = null)
        {
            // The office utility gets the first chance at the path with option 2. When it reports
            // true, the file is treated as handled and no frame is touched.
            if (Hnc.Office.Util.OfficeUtil.OpenOfficeFile(HclApp.ControlEngine, path, 2))
            {
                return true;
            }

            bool useExist = false;

            // A missing frame falls back to the current frame, or to a newly created one when none
            // is current.
            if (frame == null)
            {
                if (HclApp.Instance.Current != null)
                {
                    frame = HclApp.Instance.Current;
                }
                else
                {
                    frame = HclApp.Instance.CreateFrame();
                }
            }

            if (frame != null)
            {
                useExist = true;
                // An existing frame is reused unless this is an Import. A frame holding a document
                // is reused only when that document is empty or the path is a supported image
                // type. A frame with no document gets a new blank one and is reused.
                if (opentype == (uint)Define.HclDef.OpenType.Import)
                {
                    useExist = false;
                }
                else if (frame.IsAttachDocument())
                {
                    useExist = frame.DocProxy.CheckDocumentEmpty() || frame.DocProxy.IsSupportImageType(path);
                }
                else
                {
                    frame.NewDocument();
                }
            }

            if (useExist)
            {
                // A reused frame is shown and restored from the minimized state before loading, so
                // the opened document is visible.
                frame.ShowFrame(true);
                if (frame.FrameWindow.WindowState == System.Windows.WindowState.Minimized)
                {
                    frame.FrameWindow.WindowState = System.Windows.WindowState.Normal;
                }

                // On success the whole layout is refreshed (-1 sets every update bit), and the
                // sheet tab view is told to update its active-tab scroll.
                if (frame.FrameProxy.OpenDocument(path, opentype, openattr, arg) == true)
                {
                    frame.UpdateLayout(-1);
                    if (frame.LayoutManager.HclNormalLayout != null && frame.LayoutManager.HclNormalLayout.SheetTabView != null)
                    {
                        frame.LayoutManager.HclNormalLayout.SheetTabView.UpdateActiveTabScroll = true;
                    }
                    return true;
                }

                // A failed load leaves the reused frame as it is and does not fall through to
                // creating a new frame.
                return false; 
            }

            // When the path is already open in the current frame, no second frame is created for
            // it.
            if (frame != null && frame.DocProxy.IsOpenedFile(path))
            {
                return false;
            }

            // The new frame gets a blank document first, then mirrors the source frame's maximized
            // state unless the Hidden bit is set in openattr.
            HclFrame openFrame = HclApp.Instance.CreateFrame();
            if (openFrame != null)
            {
                openFrame.NewDocument();

                if ((openattr & (uint)Define.HclDef.FrameOpenOption.Hidden) == 0)
                {
                    if (frame != null && frame.FrameWindow.GetWindowState() == System.Windows.WindowState.Maximized)
                    {
                        openFrame.FrameWindow.Maximize();
                    }
                    else
                    {
                        openFrame.FrameWindow.Normalize();
                    }
                    openFrame.ShowFrame(true);
                }
                else
                {
                    openFrame.ShowFrame(false);
                }

                // After a successful load, UpdateLayout(1) sets only the sheet-tab bit, and the
                // frame is activated explicitly.
                if (openFrame.FrameProxy.OpenDocument(path, opentype, openattr, arg) == true)
                {
                    openFrame.UpdateCaption();
                    openFrame.UpdateLayout(1);
                    openFrame.FrameProxy.OnActivate(true);
                    if (openFrame.LayoutManager.HclNormalLayout != null && openFrame.LayoutManager.HclNormalLayout.SheetTabView != null)
                    {
                        openFrame.LayoutManager.HclNormalLayout.SheetTabView.UpdateActiveTabScroll = true;
                    }
                    return true;
                }
                else
                {
                    // On failure the blank document is marked invalid and the new frame is closed
                    // unsaved, so no empty window remains.
                    openFrame.DocProxy.SetValid(false);
                    openFrame.CloseFrame(Define.HclDef.FrameSaveOption.NotSave);
                }
            }

            return false;
        }

        /// <summary>
        /// Shell Open 호출로 파일을 여는 작업을 수행한다.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool OpenDocumentByShell(string filePath)
        {
            bool result = false;

            try
            {
                // Only an attribute value exactly equal to Directory produces the warning. Any
                // exception from reading the attributes is swallowed and the open continues.
                if (File.GetAttributes(filePath) == FileAttributes.Directory)
                {
                    string message = HclDlgApp.ControlEngine.StringManager.GetFormatString("IDS_DISABLE_OPEN_FOLDER");
                    HclDlgApp.ControlEngine.Framework.WarningMessage(message);
                    return false;
                }
            }
            catch
            {
            }

            // The path is passed through ConvertIfNetfficePath first. A null or empty result ends
            // the call with false.
            string openFilePath = HclApp.Instance.AppProxy.ConvertIfNetfficePath(filePath);
            if (!string.IsNullOrEmpty(openFilePath))
            {
                if (OpenDocument(null, openFilePath, (uint)Define.HclDef.OpenType.New, (uint)Define.HclDef.FrameOpenOption.Default, FILEARG_KEY_SHELLOPEN))
                {
                    result = true; ;
                }
            }

            return result;
        }

        /// <summary>
        /// 파일을 끌어놔서 여는 작업을 수행한다.
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool OpenDocumentByDrop(HclFrame frame, string path)
        {
            return OpenDocument(frame, path, (uint)Define.HclDef.OpenType.New, (uint)Define.HclDef.FrameOpenOption.Default, FILEARG_KEY_DROPFILE);
        }

        /// <summary>
        /// PDF 변환 열기.
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="openattr"></param>
        /// <returns></returns>
        public bool ConvertPdfToOffice(HclFrame frame = null, uint openattr = 0)
        {
            if (frame == null)
            {
                frame = HclApp.Instance.Current;
            }

            HclMarker marker = frame.FrameProxy.GetMarker();
            IntPtr parentHwnd = frame.FrameWindow.GetWindowHandle();
            HclFileDialogManager.HclFileDialogInfo fileDlgInfo = null;
            if (HclFileDialogManager.Instance.OnPopupDialog(out fileDlgInfo, marker, parentHwnd, HclFileDialogManager.Type.OpenPdf))
            {
                if (fileDlgInfo == null) return false; // fileDlgInfo가 null로 올 경우 Exception 발생

                // SaveAsConvPdf is always set here. Otherwise the dialog handling matches
                // OpenDocument, including the ignored per-file results.
                openattr |= (uint)Define.HclDef.FrameOpenOption.SaveAsConvPdf;

                if (fileDlgInfo.ReadOnlyChecked)
                {
                    openattr |= (uint)Define.HclDef.FrameOpenOption.ReadOnly; // 문구: 읽기 전용으로 열기
                }

                if (fileDlgInfo.CopyOpenChecked)
                {
                    openattr |= (uint)Define.HclDef.FrameOpenOption.OpenAsCopy; // 문구: 복사본으로 열기
                }

                uint opentype = (uint)Define.HclDef.OpenType.New;
                foreach (string path in fileDlgInfo.FileNames)
                {
                    OpenDocument(frame, path, opentype, openattr);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Image 파일 저장
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool SaveImageFile(string filePath)
        {
            return false;
        }

        /// <summary>
        /// 문서 이름과 경로로 프레임 제목을 설정한다.
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="fileName"></param>
        /// <param name="directoryPath"></param>
        /// <param name="isReadOnly"></param>
        /// <param name="isSheetGroup"></param>
        /// <returns></returns>
        public string SetFrameCaption(HclFrame frame, string fileName, string directoryPath, bool isReadOnly, bool isSheetGroup)
        {
            // Example: fileName "Book1.cell", directoryPath "D:\docs", not read-only and not a
            // group gives "Book1.cell [D:\docs]". The window title becomes that text followed by "
            // - " and the application caption.
            string strNewPath = null;

            StringBuilder strBuf = new StringBuilder();

            if (string.IsNullOrEmpty(directoryPath))
            {
                strNewPath = fileName;
            }
            else
            {
                strBuf.Clear();
                strBuf.AppendFormat("{0} [{1}]", fileName, directoryPath);
                strNewPath = strBuf.ToString();
            }
            // The group suffix string is appended after the name and folder, separated by a space.
            if (isSheetGroup)
            {
                string suffix = HclApp.StringManager.GetString("IDS_TITLE_GROUP");
                strBuf.Clear();
                strBuf.AppendFormat("{0} {1}", strNewPath, suffix);
                strNewPath = strBuf.ToString();
            }

            // Only null when fileName was null and there was no folder. In that case the titles
            // are left unchanged and null is returned.
            if (strNewPath != null)
            {
                string appTitle = HclApp.Instance.Caption;
                string taskTitle = HclApp.StringManager.GetString("IDS_TaskTitle");
                StringBuilder appTitleBuf = new StringBuilder();

                strBuf.Clear();
                appTitleBuf.Clear();
                // The window title ends with the application caption, while AppTitle ends with the
                // IDS_TaskTitle string. Read-only inserts the bracketed read-only string before
                // either ending.
                if (isReadOnly == true)
                {
                    string readOnlyTitle = HclApp.StringManager.GetString("IDS_ReadOnlyTitle");
                    strBuf.AppendFormat("{0} [{1}] - {2}", strNewPath, readOnlyTitle, appTitle);
                    appTitleBuf.AppendFormat("{0} [{1}] - {2}", strNewPath, readOnlyTitle, taskTitle);
                }
                else
                {
                    strBuf.AppendFormat("{0} - {1}", strNewPath, appTitle);
                    appTitleBuf.AppendFormat("{0} - {1}", strNewPath, taskTitle);
                }

                frame.FrameWindow.Title = strBuf.ToString();
                frame.FrameWindow.AppTitle = appTitleBuf.ToString();
            }

            // Returns the name-and-folder text without the read-only marker or the application
            // title.
            return strNewPath;
        }

        #endregion

        #region private member

        /// <summary>
        /// 제목으로 이미 열린 문서 검색
        /// </summary>
        /// <param name="captionTitle"></param>
        /// <returns></returns>
        private bool FindFrameCaption(string captionTitle)
        {
            // Scans frames by index and compares each document title with ordinal equality. Null
            // frames and null titles are skipped.
            if (captionTitle == null)
                return false;

            int frameCnt = HclApp.Instance.GetFrameCount();

            for (int findCnt = 0; findCnt < frameCnt; findCnt++)
            {
                HclFrame findFrame = HclApp.Instance.GetAt(findCnt);
                if (findFrame != null)
                {
                    string title = findFrame.GetDocumentTitle();
                    if (title != null && captionTitle.Equals(title))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// New File 명을 만들어 리턴한다.
        /// </summary>
        /// <param name="docFilePath"></param>
        /// <param name="isIgnoreExt"></param>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        private string MakeNewFileName(string docFilePath, bool isIgnoreExt, bool isReadOnly)
        {
            string newFilePath = docFilePath;

            // GetFileNameWithoutExtension also drops the folder, so "D:\docs\Book.xlsx" becomes
            // "Book". The read-only copy naming applies only when the extension is kept.
            if (isIgnoreExt == true)
            {
                newFilePath = System.IO.Path.GetFileNameWithoutExtension(newFilePath);
            }
            else
            {
                if (isReadOnly)
                {
                    newFilePath = GetReadOnlyPathName(newFilePath);
                }
            }

            // A name without an extension receives the IDS_CellFileExt string through
            // ChangeExtension, which adds the dot.
            if (!System.IO.Path.HasExtension(newFilePath))
            {
                string docExtName = HclApp.StringManager.GetString("IDS_CellFileExt");
                newFilePath = System.IO.Path.ChangeExtension(newFilePath, docExtName);
            }

            newFilePath = GetValidFileName(newFilePath);

            return newFilePath;
        }

        /// <summary>
        /// ReadOnly 모드로 파일시작 시 문서경로, 문서명 앞에 "사본 :"를 붙여사용한다.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string GetReadOnlyPathName(string filePath)
        {
            // Builds "<folder>/<copy header> <name><ext>". If that file exists, it tries
            // "<name>[1]", "<name>[2]" and so on until a free name is found.
            string copyHeader = HclApp.StringManager.GetString("IDS_COPY_NAME_HEADER");
            string directoryPath = System.IO.Path.GetDirectoryName(filePath);
            string fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            string fileExt = System.IO.Path.GetExtension(filePath);

            StringBuilder pathNameBuilder = new StringBuilder();
            pathNameBuilder.AppendFormat("{0}/{1} {2}{3}", directoryPath, copyHeader, fileName, fileExt);
            string readOnlyPathName = pathNameBuilder.ToString();
            int copyCount = 1;
            FileInfo fileInfo = new FileInfo(readOnlyPathName);
            // Each pass checks the disk again, so the counter stops at the first number that has
            // no file on disk.
            while (fileInfo.Exists)
            {
                pathNameBuilder.Clear();
                pathNameBuilder.AppendFormat("{0}/{1} {2}[{3}]{4}", directoryPath, copyHeader, fileName, copyCount++, fileExt);
                readOnlyPathName = pathNameBuilder.ToString();
                fileInfo = new FileInfo(readOnlyPathName);
            }

            return readOnlyPathName;
        }

        /// <summary>
        /// 유효한 이름을 찾아 리턴한다.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetValidFileName(string fileName)
        {
            string validName = fileName;

            // Characters invalid in either a file name or a path are escaped into one regex
            // character class.
            string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(string.Format("[{0}]", System.Text.RegularExpressions.Regex.Escape(invalidChars)));
            System.Text.RegularExpressions.Match match = regex.Match(validName);
            if (match.Success)
            {
                // Everything from the first invalid character on is dropped. For example,
                // "rep?ort.cell" becomes "rep"; a name with no invalid character is returned
                // unchanged.
                validName = validName.Substring(0, match.Index);
            }

            return validName;
        }

        #endregion
    }
}
