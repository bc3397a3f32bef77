// Stand-in for the maker's UI framework (Hnc.Controls.Manager): the recent colours and symbols kept in the settings store.
using System.Collections.Generic;
using System.Linq;
using Hnc.Controls.Widgets;

namespace Hnc.Controls.Manager
{
    public partial class RecentManager
    {
        /// <summary>The recent colours of the application (ARGB values kept in the settings store).</summary>
        public List<ColorInfo> GetColors(string appName, object scheme = null)
        {
            return ReadValues(appName, "RecentColors", "Color").Select(v => new ColorInfo(System.Windows.Media.Color.FromArgb(0, 0, 0, 0)) { Argb = uint.Parse(v) }).ToList();
        }

        public List<string> GetRecentSymbols(string appName) { return ReadValues(appName, "RecentSymbols", "Symbol"); }

        private List<string> ReadValues(string appName, string section, string element)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < IniManager.GetElementCount(appName, section, element); i++)
            {
                List<string> values = XmlToData(IniManager.GetElement(appName, section, element, i), new[] { "value" });
                if (values != null) list.Add(values[0]);
            }
            return list;
        }
    }
}

namespace Hnc.Controls.Manager
{
    public partial class StringManager
    {
        public string GetFormatString(string key, ContainerType containerType) { return GetFormatString(key); }
    }

    public partial class ContextMenuManager
    {
        public void Open(string id, Widget owner, Widget target) { Open(id, owner, target, false); }
    }
}
