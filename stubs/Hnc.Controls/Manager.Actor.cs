// Stand-in for the maker's UI framework (Hnc.Controls.Manager): the recent colours and symbols (kept in the settings
// store, newest first) and the strings of a container.
using System.Collections.Generic;

namespace Hnc.Controls.Manager
{
    public partial class RecentManager
    {
        private static readonly string[] ValueAttr = { "value" };

        /// <summary>The values of a recent list, newest first.</summary>
        public List<string> GetRecentList(string appName, string section, string element = "Item")
        {
            List<string> list = new List<string>();
            int count = IniManager.GetElementCount(appName, section, element);
            for (int i = 0; i < count; i++)
            {
                List<string> values = XmlToData(IniManager.GetElement(appName, section, element, i), ValueAttr);
                if (values != null) list.Add(values[0]);
            }
            return list;
        }

        /// <summary>Puts a value first in a recent list (once) and keeps at most maxCount.</summary>
        public void AddRecent(string appName, string section, string value, int maxCount, string element = "Item")
        {
            List<string> list = GetRecentList(appName, section, element);
            list.Remove(value);
            list.Insert(0, value);
            if (list.Count > maxCount) list.RemoveRange(maxCount, list.Count - maxCount);
            IniManager.Clear(appName, section, element);
            foreach (string item in list) IniManager.AddData(appName, section, element, ValueAttr, new[] { item });
        }

        /// <summary>Puts the colour first in the recent colours (the list GetColors reads).</summary>
        public void AddColor(string appName, Widgets.ColorInfo color, int maxCount) { AddRecent(appName, "RecentColors", color.Argb.ToString(), maxCount, "Color"); }

        /// <summary>Puts the symbols first in the recent symbols (the list GetRecentSymbols reads).</summary>
        public void AddRecentSymbol(string appName, List<string> symbols)
        {
            foreach (string symbol in symbols) AddRecent(appName, "RecentSymbols", symbol, 20, "Symbol");
        }
    }

    public partial class StringManager
    {
        public string GetString(string key, ContainerType containerType) { return GetString(key); }
    }
}

namespace Hnc.Office.Util
{
    public partial class OfficeRecentManager
    {
        public void AddRecentFont(string appName, string category, FontInfo font, int maxCount) { AddRecent(appName, "RecentFonts", font.Name, maxCount); }

        /// <summary>The names of the recent fonts (the list AddRecentFont writes), newest first.</summary>
        public List<string> GetRecentFonts(string appName) { return GetRecentList(appName, "RecentFonts"); }

        /// <summary>The recent shapes: group and item.</summary>
        public List<KeyValuePair<int, int>> GetShapes(string appName)
        {
            return GetRecentList(appName, "RecentShapes").ConvertAll(s => new KeyValuePair<int, int>(int.Parse(s.Split(',')[0]), int.Parse(s.Split(',')[1])));
        }

        public void AddShape(string appName, int groupIndex, int itemIndex) { AddRecent(appName, "RecentShapes", groupIndex + "," + itemIndex, 20); }
    }
}
