/*
 * Stores status bar widget visibility through IniManager under the
 * "StatusbarInfos"/"StatusbarInfo" section of the application's settings, one element per widget
 * with an id and a visible attribute. Saving clears every earlier element first. Loading only
 * overrides entries already in the caller's dictionary, so stored ids the caller does not know are
 * ignored.
 */
using System.Windows;
using System.Collections.Generic;

namespace Hcl
{
    public class HclRecentManager : Hnc.Office.Util.OfficeRecentManager
    {
        public void SaveStatusbarInfos(Dictionary<string, bool> infos)
        {
            string[] attrs = new string[2]
                {
                    "id",
                    "visible"
                };
            string[] values = new string[2] { "", "" };

            // 위젯 정보를 기록하기 전에 기존 기록을 완전히 초기화
            IniManager.Clear(PathManager.AppName, "StatusbarInfos", "StatusbarInfo");

            foreach (var item in infos)
            {
                values[0] = item.Key;
                // bool.ToString writes "True" or "False", which bool.Parse reads back on load.
                values[1] = item.Value.ToString();

                IniManager.AddData(PathManager.AppName, "StatusbarInfos",
                                    "StatusbarInfo", attrs, values);
            }
        }

        public void LoadStatusbarInfos(Dictionary<string, bool> infos)
        {
            string[] attrs = new string[2]
                {
                    "id",
                    "visible"
                };

            int elementCount = IniManager.GetElementCount(PathManager.AppName, "StatusbarInfos",
                                                            "StatusbarInfo");

            for (int i = 0; i < elementCount; i++)
            {
                List<string> values = XmlToData(IniManager.GetElement(PathManager.AppName,
                                                                        "StatusbarInfos",
                                                                        "StatusbarInfo", i), attrs);

                // An element for which XmlToData returns null is skipped.
                if (values != null)
                {
                    string id = values[0];
                    // bool.Parse throws for any text other than true or false (case-insensitive),
                    // so a hand-edited value aborts the rest of the load.
                    bool visible = bool.Parse(values[1]);

                    var oldValue = true;
                    if (infos.TryGetValue(id, out oldValue) == true
                        && visible != oldValue)
                    {
                        // Remove then Add replaces the value; the key is known to exist because
                        // TryGetValue just found it.
                        infos.Remove(id);
                        infos.Add(id, visible);
                    }
                }
            }
        }
    }
}
