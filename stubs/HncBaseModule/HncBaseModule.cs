// Stand-in for the native base module (HncBaseModule): the loader of the engine's DLLs, which keeps the DLL list and
// the groups reserved for loading (nothing native is loaded), and the system file dialog (WPF's open or save dialog).
using System;
using System.Collections.Generic;

namespace HncBaseModule
{
    public static partial class DllDependencyLoader
    {
        private static readonly Dictionary<uint, string> dlls = new Dictionary<uint, string>();
        private static readonly List<KeyValuePair<uint, int>> reserved = new List<KeyValuePair<uint, int>>();

        /// <summary>The DLLs the loader knows before the program adds its own.</summary>
        public const uint BaseDllCount = 54;

        public static void InitDependencyLoader()
        {
            dlls.Clear();
            reserved.Clear();
        }

        public static uint GetDllInfoCount() { return BaseDllCount + (uint)dlls.Count; }

        public static void AddDllInfo(uint index, string name) { dlls[index] = name; }

        public static void LoadReservedDll(uint index, int group) { reserved.Add(new KeyValuePair<uint, int>(index, group)); }

        /// <summary>Loads a group; a reserved index that is neither a base DLL nor added fails the group.</summary>
        public static bool LoadAllReservedDll(int group)
        {
            foreach (KeyValuePair<uint, int> item in reserved)
                if (item.Value == group && item.Key >= BaseDllCount && !dlls.ContainsKey(item.Key))
                    return false;
            return true;
        }

        public static void ExitDependencyLoader() { reserved.Clear(); }
    }
}

namespace HncBaseModule
{
    /// <summary>
    /// The system's open/save file dialog: the files to pick when they were set beforehand (<see cref="NextPick"/>, as
    /// a test does), else WPF's open or save dialog while the program's WPF application runs; where none runs it
    /// answers as a user who cancels.
    /// </summary>
    public class ExplorerStyleFileDlg : IDisposable
    {
        public enum DIALOG_TYPE { DIALOG_DEFAULT, DIALOG_TYPE_OPEN, DIALOG_TYPE_SAVE }

        /// <summary>The files the next dialog shown picks; null cancels it.</summary>
        public static string[] NextPick { get; set; }

        private string[] picked = new string[0];

        public ExplorerStyleFileDlg(DIALOG_TYPE type, object stringSite) { Type = type; }

        public DIALOG_TYPE Type { get; private set; }
        public string Title { get; private set; }
        public string Filter { get; private set; }
        public string FileName { get; private set; }
        public bool MultiSelect { get; private set; }
        public bool ReadOnlyChecked { get; set; }
        public bool CopyOpenChecked { get; set; }
        private int filterIndex;

        public void SetTitle(string title) { Title = title; }
        public void SetFilter(string filter) { Filter = filter; }
        public void SetFilterIndex(int index) { filterIndex = index; }
        public int GetFilterIndex() { return filterIndex; }
        public void SetFileName(string name) { FileName = name; }
        public void SetMultiSelect(bool multi) { MultiSelect = multi; }

        public bool? ShowDialog(IntPtr owner)
        {
            string[] pick = NextPick;
            NextPick = null;
            if (pick == null && Hnc.Controls.Dialog.WindowRunning()) return ShowWindow();
            if (pick == null || pick.Length == 0) return false;
            picked = MultiSelect ? pick : new[] { pick[0] };
            return true;
        }

        /// <summary>
        /// Shows WPF's save dialog (save type) or open dialog (the others, with its read-only check) with the title,
        /// filter ("name|patterns|..."), filter index (from 1), file name and multi-select set; OK keeps the paths,
        /// the filter index and the read-only check picked.
        /// </summary>
        private bool ShowWindow()
        {
            Microsoft.Win32.OpenFileDialog open = Type == DIALOG_TYPE.DIALOG_TYPE_SAVE ? null
                : new Microsoft.Win32.OpenFileDialog { Multiselect = MultiSelect, ShowReadOnly = true, ReadOnlyChecked = ReadOnlyChecked };
            Microsoft.Win32.FileDialog dialog = open ?? (Microsoft.Win32.FileDialog)new Microsoft.Win32.SaveFileDialog();
            dialog.Title = Title;
            dialog.Filter = Filter;
            dialog.FilterIndex = filterIndex;
            dialog.FileName = FileName;
            if (dialog.ShowDialog() != true) return false;
            picked = dialog.FileNames;
            filterIndex = dialog.FilterIndex;
            if (open != null) ReadOnlyChecked = open.ReadOnlyChecked;
            return true;
        }

        public int GetPathCount() { return picked.Length; }
        public string GetPathName(int index) { return index >= 0 && index < picked.Length ? picked[index] : null; }

        public void Dispose() { }
    }
}
