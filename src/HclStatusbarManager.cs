/*
 * Keeps visibility flags for fifteen status bar items, keyed by the name of each Id value, and
 * syncs them with HclApp.RecentManager. The dictionary is built lazily on first access with every
 * item visible, and then the stored settings are loaded over it. SetVisible changes one flag,
 * saves all flags at once and sets Dirty. Dispose saves once more and drops the dictionary, so any
 * later access rebuilds and reloads it.
 */
using System.Collections.Generic;

namespace Hcl
{
    public sealed class HclStatusbarManager
    {
        /// <summary>
        /// Null until StatusbarInfos is first read, and null again after Dispose.
        /// </summary>
        private Dictionary<string, bool> statusbarInfos = null;
        private Dictionary<string, bool> StatusbarInfos
        {
            get
            {
                // The field is assigned before LoadInfo runs, so LoadInfo's own read of
                // StatusbarInfos returns this same dictionary instead of recursing. The defaults
                // must be present because LoadStatusbarInfos only overwrites ids that are already
                // keys.
                if (this.statusbarInfos == null)
                {
                    this.statusbarInfos = new Dictionary<string, bool>();
                    this.statusbarInfos.Add(GetIdString(Id.CellMode), true);
                    this.statusbarInfos.Add(GetIdString(Id.KeyCaps), true);
                    this.statusbarInfos.Add(GetIdString(Id.KeyNum), true);
                    this.statusbarInfos.Add(GetIdString(Id.KeyScrl), true);
                    this.statusbarInfos.Add(GetIdString(Id.SelEnd), true);
                    this.statusbarInfos.Add(GetIdString(Id.SelMode), true);
                    this.statusbarInfos.Add(GetIdString(Id.RecordMacro), true);
                    this.statusbarInfos.Add(GetIdString(Id.Average), true);
                    this.statusbarInfos.Add(GetIdString(Id.Count), true);
                    this.statusbarInfos.Add(GetIdString(Id.Max), true);
                    this.statusbarInfos.Add(GetIdString(Id.Min), true);
                    this.statusbarInfos.Add(GetIdString(Id.Sum), true);
                    this.statusbarInfos.Add(GetIdString(Id.ViewMode), true);
                    this.statusbarInfos.Add(GetIdString(Id.ZoomSlider), true);
                    this.statusbarInfos.Add(GetIdString(Id.Zoom), true);

                    LoadInfo();
                }

                return this.statusbarInfos;
            }
        }

        /// <summary>
        /// The returned name is both the dictionary key and the id attribute that is written to the
        /// settings.
        /// </summary>
        private static string GetIdString(Id id)
        {
            switch (id)
            {
                case Id.CellMode:
                    return "CellMode";

                case Id.KeyCaps:
                    return "KeyCaps";

                case Id.KeyNum:
                    return "KeyNum";

                case Id.KeyScrl:
                    return "KeyScrl";

                case Id.SelEnd:
                    return "SelEnd";

                case Id.SelMode:
                    return "SelMode";

                case Id.RecordMacro:
                    return "RecordMacro";

                case Id.Average:
                    return "Average";

                case Id.Count:
                    return "Count";

                case Id.Max:
                    return "Max";

                case Id.Min:
                    return "Min";

                case Id.Sum:
                    return "Sum";

                case Id.ViewMode:
                    return "ViewMode";

                case Id.ZoomSlider:
                    return "ZoomSlider";

                case Id.Zoom:
                    return "Zoom";
            }

            // An Id not listed above yields an empty string, which matches no key.
            return "";
        }

        public HclStatusbarManager()
        {
            this.Dirty = true; // 최초 상태바를 그리도록 Diry를 true로 설정
        }

        public bool Dirty { get; set; }

        public void Dispose()
        {
            // SaveInfo reads StatusbarInfos. If it was never read, this call first builds the
            // defaults and loads the stored values, and then writes them back.
            SaveInfo();

            if (this.statusbarInfos != null)
            {
                this.statusbarInfos.Clear();
                this.statusbarInfos = null;
            }
        }

        public bool GetVisible(Id id)
        {
            string key = GetIdString(id);
            // TryGetValue sets this to false when the key is absent, so an unknown id reads as
            // hidden despite the initial true.
            var visible = true;

            this.StatusbarInfos.TryGetValue(key, out visible);

            return visible;
        }

        public void SetVisible(Id id, bool visible)
        {
            string key = GetIdString(id);

            // An id whose name is not a key is ignored: nothing is saved and Dirty is left
            // unchanged.
            if (this.StatusbarInfos.ContainsKey(key))
            {
                this.StatusbarInfos.Remove(key);
                this.StatusbarInfos.Add(key, visible);

                // Every change rewrites the whole list, because SaveStatusbarInfos clears the
                // stored elements first.
                SaveInfo();

                this.Dirty = true;
            }
        }

        private void SaveInfo()
        {
            HclApp.RecentManager.SaveStatusbarInfos(this.StatusbarInfos);
        }

        private void LoadInfo()
        {
            HclApp.RecentManager.LoadStatusbarInfos(this.StatusbarInfos);
        }

        /// <summary>
        /// Items are matched by the name from GetIdString, not by numeric value.
        /// </summary>
        public enum Id
        {
            CellMode,
            KeyCaps,
            KeyNum,
            KeyScrl,
            SelEnd,
            SelMode,
            RecordMacro,
            Average,
            Count,
            Max,
            Min,
            Sum,
            ViewMode,
            ZoomSlider,
            Zoom
        }
    }
}
