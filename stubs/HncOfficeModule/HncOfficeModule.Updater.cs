// Stand-in for the engine's office module (HncOfficeModule): the cloud drive's session (see NetfficeDrive), screen
// shots of the other windows, the dictionaries of the search pane (the text files in Dictionaries beside the program)
// and the chart group types. Nothing else is installed: no window.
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

    /// <summary>
    /// The dictionaries: the text files in the Dictionaries folder beside the program, each titled by its file name
    /// without extension. A line is an entry: the headword, then, tab-separated, its sections in the order of
    /// DicCtrlViewStyle's bits (change type, meaning, idiom, example sentence, derivative, reference); a section may be
    /// empty. One dictionary is open at a time; a find makes its entry the current one, which the result document shows
    /// in the colours and fonts set here.
    /// </summary>
    public partial class DicManagerProxy : HclAppModule.NativeStore
    {
        private static DicManagerProxy s_Instance;
        private string[] paths = new string[0];
        private readonly List<string[]> entries = new List<string[]>();
        private string[] current = { string.Empty };
        private bool nearly;
        private string keyword = string.Empty;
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

        /// <summary>Reads the Dictionaries folder again: its text files, in name order.</summary>
        public void CreateDicList()
        {
            string dir = System.IO.Path.Combine(Hnc.Controls.Manager.PathManager.ExeDir, "Dictionaries");
            paths = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir, "*.txt") : new string[0];
            Array.Sort(paths, StringComparer.OrdinalIgnoreCase);
        }

        public string[] GetDicList() { return Array.ConvertAll(paths, System.IO.Path.GetFileNameWithoutExtension); }
        public int GetDicCount() { return paths.Length; }
        public string GetDicPath(int index) { return paths[index]; }
        public string GetDicPath(string title) { return Array.Find(paths, path => System.IO.Path.GetFileNameWithoutExtension(path) == title); }

        /// <summary>Loads the dictionary's entries (none when there is no such file); CloseDIC drops them.</summary>
        public void OpenDIC(string path)
        {
            entries.Clear();
            if (System.IO.File.Exists(path))
                foreach (string line in System.IO.File.ReadAllLines(path)) entries.Add(line.Split('\t'));
        }

        public void CloseDIC() { entries.Clear(); }
        public void SetNearlySearch(bool nearly) { this.nearly = nearly; }
        public bool PreSearchKeyword(string word) { return Find(word, false) != null; }

        /// <summary>The entry whose headword is the word (ignoring case), or, nearly, the first that begins with it, becomes the current one.</summary>
        public bool SearchKeyword(string word)
        {
            string[] found = Find(word, nearly);
            if (found != null) current = found;
            return found != null;
        }

        private string[] Find(string word, bool beginning)
        {
            return entries.Find(entry => beginning ? entry[0].StartsWith(word, StringComparison.OrdinalIgnoreCase) : string.Equals(entry[0], word, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The web dictionary: no web service is here.</summary>
        public void SearchWebDic(string word) { }
        public void SetKeyword(string word) { keyword = word ?? string.Empty; }
        public string GetKeyword() { return keyword; }
        public string GetCurrentKeyword() { return current[0]; }
        public int GetCheckState() { return GetValue<int>("CheckState"); }
        public void SetCheckState(int state) { SetValue("CheckState", state); }

        /// <summary>The bits of the sections the current entry has.</summary>
        public int GetEnableState()
        {
            int state = 0;
            for (int bit = 1; bit <= 6 && bit < current.Length; bit++)
                if (current[bit].Length > 0) state |= 1 << (bit - 1);
            return state;
        }

        /// <summary>The current entry: its headword, then each section it has whose bit is checked, a paragraph each.</summary>
        public System.Windows.Documents.FlowDocument ToFlowDocument(object p0, object p1, object p2, bool p3)
        {
            string[] colors = { "ChangeColor", "NormalColor", "EmphasisColor", "ExpositionColor", "AccidenceColor", "AbbrevationColor" };
            System.Windows.Documents.FlowDocument document = new System.Windows.Documents.FlowDocument();
            if (GetValue<object>("DicCtrlFontFamily") != null) document.FontFamily = (System.Windows.Media.FontFamily)GetValue<object>("DicCtrlFontFamily");
            System.Windows.Documents.Paragraph headword = NewParagraph(current[0], "EntryColor");
            if (GetValue<object>("FontFamily") != null) headword.FontFamily = (System.Windows.Media.FontFamily)GetValue<object>("FontFamily");
            document.Blocks.Add(headword);
            for (int bit = 1; bit <= 6; bit++)
                if ((GetEnableState() & GetCheckState() & 1 << (bit - 1)) != 0) document.Blocks.Add(NewParagraph(current[bit], colors[bit - 1]));
            return document;
        }

        /// <summary>A paragraph of the text, in the colour set under the name (when one is).</summary>
        private System.Windows.Documents.Paragraph NewParagraph(string text, string color)
        {
            System.Windows.Documents.Paragraph paragraph = new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(text));
            if (GetValue<object>(color) != null) paragraph.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)GetValue<object>(color));
            return paragraph;
        }
    }
}
