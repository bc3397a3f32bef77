/*
 * Shows the open and save-as file dialogs and hands back what the user chose. OnPopupDialog picks
 * the PDF filter or the general open filter from HclUtilProxy and calls GetOpenFilename. That
 * method builds the dialog through CreateDialog, collects the paths, and folds the two check boxes
 * into FrameOpenOption bits. OnPopupDialog then turns those bits back into the two booleans of
 * HclFileDialogInfo. GetSaveAsFilename hands back the first path and the filter the user picked.
 */
using System;
using System.Collections.Generic;
using HncBaseModule;
using HclAppModule;

namespace Hcl
{
    /// <summary>
    /// Shows the file dialogs of the document commands with the engine's filters and hands back what was chosen.
    /// </summary>
    public sealed class HclFileDialogManager
    {
        public enum Type { Open, OpenPdf }

        /// <summary>
        /// What the open dialog gave: the chosen files and its two check boxes.
        /// </summary>
        public sealed class HclFileDialogInfo
        {
            public List<string> FileNames { get; set; }
            public bool ReadOnlyChecked { get; set; }
            public bool CopyOpenChecked { get; set; }
        }

        /// <summary>
        /// Created on first access to Instance and kept in this static field from then on.
        /// </summary>
        private static HclFileDialogManager s_Instance;

        public static HclFileDialogManager Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new HclFileDialogManager();
                return s_Instance;
            }
        }

        /// <summary>
        /// False when the dialog was cancelled; the info is then null.
        /// </summary>
        public bool OnPopupDialog(out HclFileDialogInfo info, HclMarker marker, IntPtr parentHwnd, Type type)
        {
            // The out value is set first, so every false return leaves info null.
            info = null;
            List<string> paths = new List<string>();
            // Starts at zero so only the boxes ticked in this dialog show up. For example,
            // read-only alone gives 1, and both boxes give 3, which sets both booleans.
            uint openAttr = 0;
            string filter = type == Type.OpenPdf ? HclUtilProxy.GetOpenPdfFilter() : HclUtilProxy.GetOpenFilter();
            // Filter index 0, no title and multi-selection allowed.
            if (!GetOpenFilename(ref paths, ref openAttr, marker, parentHwnd, filter, 0, null, true))
                return false;

            info = new HclFileDialogInfo
            {
                FileNames = paths,
                ReadOnlyChecked = (openAttr & (uint)Define.HclDef.FrameOpenOption.ReadOnly) != 0,
                CopyOpenChecked = (openAttr & (uint)Define.HclDef.FrameOpenOption.OpenAsCopy) != 0
            };
            return true;
        }

        private static ExplorerStyleFileDlg CreateDialog(ExplorerStyleFileDlg.DIALOG_TYPE type, string title, string filter, int filterIndex)
        {
            ExplorerStyleFileDlg dlg = new ExplorerStyleFileDlg(type, HclApp.Framework);
            dlg.SetTitle(title);
            dlg.SetFilter(filter);
            dlg.SetFilterIndex(filterIndex);
            return dlg;
        }

        public static bool GetOpenFilename(ref List<string> pathList, ref uint openAttr, HclMarker marker, IntPtr parentHwnd,
            string fileFilter, int filterIndex, string dialogTitle, bool allowMultiSelect)
        {
            ExplorerStyleFileDlg dlg = CreateDialog(ExplorerStyleFileDlg.DIALOG_TYPE.DIALOG_TYPE_OPEN, dialogTitle, fileFilter, filterIndex);
            dlg.SetMultiSelect(allowMultiSelect);
            // Anything but true from ShowDialog counts as a cancel, and the caller's list and
            // attributes stay untouched.
            if (dlg.ShowDialog(parentHwnd) != true)
                return false;

            // The caller's list is replaced, not appended to.
            pathList = new List<string>();
            for (int i = 0; i < dlg.GetPathCount(); i++)
                pathList.Add(dlg.GetPathName(i));
            if (dlg.ReadOnlyChecked)
                openAttr |= (uint)Define.HclDef.FrameOpenOption.ReadOnly;
            if (dlg.CopyOpenChecked)
                openAttr |= (uint)Define.HclDef.FrameOpenOption.OpenAsCopy;
            // Pressing OK with no path still counts as a failure.
            return pathList.Count > 0;
        }

        public static bool GetSaveAsFilename(ref string path, ref uint saveAttr, ref int filterIndex, HclMarker marker, IntPtr parentHwnd,
            string initialFileName, string fileFilter, string dialogTitle)
        {
            ExplorerStyleFileDlg dlg = CreateDialog(ExplorerStyleFileDlg.DIALOG_TYPE.DIALOG_TYPE_SAVE, dialogTitle, fileFilter, filterIndex);
            dlg.SetFileName(initialFileName);
            if (dlg.ShowDialog(parentHwnd) != true)
                return false;

            // Only the first path is read. The path is written before the empty check, so a false
            // return can still leave path empty.
            path = dlg.GetPathName(0);
            filterIndex = dlg.GetFilterIndex();
            return !string.IsNullOrEmpty(path);
        }
    }
}
