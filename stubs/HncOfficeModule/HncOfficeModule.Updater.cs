// Stand-in for the engine's office module (HncOfficeModule): the cloud drive's session (see NetfficeDrive), screen
// shots of the other windows, the dictionaries of the search pane and the chart group types. Nothing else is
// installed: no window, no dictionary.
using System;
using System.Collections.Generic;

namespace HncOfficeModule
{
    public enum chartGroupType { HCG_Surface = 8 }

    public partial class NetfficeUtilProxy : HclAppModule.NativeStore
    {
        public bool IsCustomNetffice() { return GetValue<bool>("CustomNetffice"); }
        public bool FindSessionByNetfficeDriveUrl() { return NetfficeDrive.SignedIn; }
    }

    public static partial class ScreenShotUtil
    {
        public static IList<KeyValuePair<string, IntPtr>> EnumWindows() { return new List<KeyValuePair<string, IntPtr>>(); }
        public static IntPtr CreateWindowScreenShot(IntPtr window) { return IntPtr.Zero; }
    }

    /// <summary>The dictionaries: the colours and fonts set on it are kept; no dictionary is installed.</summary>
    public partial class DicManagerProxy : HclAppModule.NativeStore
    {
        private static DicManagerProxy s_Instance;
        public static DicManagerProxy GetInstance() { return s_Instance ?? (s_Instance = new DicManagerProxy()); }
        public void SetEntryColor(System.Windows.Media.Color color) { SetValue("EntryColor", color); }
        public void SetAccidenceColor(System.Windows.Media.Color color) { SetValue("AccidenceColor", color); }
        public void SetProundColor(System.Windows.Media.Color color) { SetValue("ProundColor", color); }
        public void SetNormalColor(System.Windows.Media.Color color) { SetValue("NormalColor", color); }
        public void SetEmphasisColor(System.Windows.Media.Color color) { SetValue("EmphasisColor", color); }
        public void SetExpositionColor(System.Windows.Media.Color color) { SetValue("ExpositionColor", color); }
        public void SetGrammarColor(System.Windows.Media.Color color) { SetValue("GrammarColor", color); }
        public void SetAbbrevationColor(System.Windows.Media.Color color) { SetValue("AbbrevationColor", color); }
        public void SetChangeColor(System.Windows.Media.Color color) { SetValue("ChangeColor", color); }
        public void SetFontFamily(System.Windows.Media.FontFamily font) { SetValue("FontFamily", font); }
        public void SetDicCtrlFontFamily(System.Windows.Media.FontFamily font) { SetValue("DicCtrlFontFamily", font); }
        public void CreateDicList() { }
        public string[] GetDicList() { return GetValue<string[]>("DicList") ?? new string[0]; }
        public int GetCheckState() { return GetValue<int>("CheckState"); }
        public void SetCheckState(int state) { SetValue("CheckState", state); }
        public int GetEnableState() { return GetValue<int>("EnableState"); }
    }
}
