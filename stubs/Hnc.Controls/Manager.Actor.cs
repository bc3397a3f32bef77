// Stand-in for the maker's UI framework (Hnc.Controls.Manager): the recent colours and symbols (kept in the settings
// store, newest first) and the strings of a container.
using System.Collections.Generic;

namespace Hnc.Controls.Manager
{
    public partial class RecentManager
    {
        private static readonly string[] ValueAttr = { "value" };

        /// <summary>The values of a recent list, newest first.</summary>
        public List<string> GetRecentList(string appName, string section)
        {
            List<string> list = new List<string>();
            int count = IniManager.GetElementCount(appName, section, "Item");
            for (int i = 0; i < count; i++)
            {
                List<string> values = XmlToData(IniManager.GetElement(appName, section, "Item", i), ValueAttr);
                if (values != null) list.Add(values[0]);
            }
            return list;
        }

        /// <summary>Puts a value first in a recent list (once) and keeps at most maxCount.</summary>
        public void AddRecent(string appName, string section, string value, int maxCount)
        {
            List<string> list = GetRecentList(appName, section);
            list.Remove(value);
            list.Insert(0, value);
            if (list.Count > maxCount) list.RemoveRange(maxCount, list.Count - maxCount);
            IniManager.Clear(appName, section, "Item");
            foreach (string item in list) IniManager.AddData(appName, section, "Item", ValueAttr, new[] { item });
        }

        public void AddColor(string appName, ColorInfo color, int maxCount) { AddRecent(appName, "RecentColors", color.Argb.ToString(), maxCount); }
        public List<string> GetRecentSymbols(string appName) { return GetRecentList(appName, "RecentSymbols"); }

        public void AddRecentSymbol(string appName, List<string> symbols)
        {
            foreach (string symbol in symbols) AddRecent(appName, "RecentSymbols", symbol, 20);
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

        /// <summary>The recent shapes: group and item.</summary>
        public List<KeyValuePair<int, int>> GetShapes(string appName)
        {
            return GetRecentList(appName, "RecentShapes").ConvertAll(s => new KeyValuePair<int, int>(int.Parse(s.Split(',')[0]), int.Parse(s.Split(',')[1])));
        }

        public void AddShape(string appName, int groupIndex, int itemIndex) { AddRecent(appName, "RecentShapes", groupIndex + "," + itemIndex, 20); }
    }
}
