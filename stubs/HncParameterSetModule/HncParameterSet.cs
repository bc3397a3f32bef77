// Stand-in for the native parameter-set module (HncParameterSetModule): parameter sets and arrays hold their values
// for real, by item id (a set) or index (an array); an action hands its set to the engine stand-in, which records it.
using System;
using System.Collections.Generic;

namespace HncParameterSetModule
{
    /// <summary>Values by item id; each item keeps the last value set, whatever its kind.</summary>
    public partial class HncParameterSet : IDisposable
    {
        private readonly Dictionary<long, object> items = new Dictionary<long, object>();

        public HncParameterSet(long setId) { SetId = (uint)setId; }

        public uint SetId { get; private set; }
        public uint GetSetID() { return SetId; }

        public bool ItemExist(long id) { return items.ContainsKey(id); }
        public void RemoveItem(long id) { items.Remove(id); }

        public void SetUInt(long id, long value) { items[id] = (uint)value; }
        public void SetUInt(long id, long type, long value) { SetUInt(id, value); }
        public void SetInt(long id, long value) { items[id] = (int)value; }
        public void SetInt(long id, long type, long value) { SetInt(id, value); }
        public void SetFloat(long id, double value) { items[id] = value; }
        public void SetFloat(long id, long type, double value) { SetFloat(id, value); }
        public void SetString(long id, string value) { items[id] = value; }
        public void SetString(long id, long type, string value) { SetString(id, value); }
        public void SetItemSet(long id, HncParameterSet set) { items[id] = set; }
        public void SetItemArray(long id, HncParameterArray array) { items[id] = array; }

        /// <summary>The unsigned item as the engine hands it to .NET: an int.</summary>
        public int GetUInt(long id) { return (int)Convert.ToInt64(Get(id) ?? 0); }
        public int GetInt(long id) { return (int)Convert.ToInt64(Get(id) ?? 0); }
        public float GetFloat(long id) { return Convert.ToSingle(Get(id) ?? 0); }
        public string GetString(long id) { object value = Get(id); return value == null ? null : value.ToString(); }
        public HncParameterSet GetItemSet(long id) { return Get(id) as HncParameterSet; }
        public HncParameterArray GetItemArray(long id) { return Get(id) as HncParameterArray; }

        /// <summary>The value as it is kept, for the framework's converter.</summary>
        internal object GetRaw(long id) { return Get(id); }
        internal void SetRaw(long id, object value) { items[id] = value; }

        private object Get(long id)
        {
            object value;
            return items.TryGetValue(id, out value) ? value : null;
        }

        public HncParameterSet Clone()
        {
            HncParameterSet copy = new HncParameterSet(SetId);
            foreach (KeyValuePair<long, object> item in items) copy.items[item.Key] = item.Value;
            return copy;
        }

        public void Dispose() { }
    }

    /// <summary>Values by index.</summary>
    public partial class HncParameterArray : IDisposable
    {
        private readonly List<object> values = new List<object>();

        public HncParameterArray(long count = 0) { SetCount(count); }

        public int GetCount() { return values.Count; }

        public void SetCount(long count)
        {
            while (values.Count > count) values.RemoveAt(values.Count - 1);
            while (values.Count < count) values.Add(null);
        }

        private void Put(long index, object value)
        {
            if (index >= values.Count) SetCount(index + 1);
            values[(int)index] = value;
        }

        private object Get(long index) { return index >= 0 && index < values.Count ? values[(int)index] : null; }

        public void SetUInt(long index, long value) { Put(index, (uint)value); }
        public void SetUInt(long index, long type, long value) { SetUInt(index, value); }
        public void SetInt(long index, long value) { Put(index, (int)value); }
        public void SetInt(long index, long type, long value) { SetInt(index, value); }
        public void SetFloat(long index, double value) { Put(index, value); }
        public void SetString(long index, string value) { Put(index, value); }
        public void SetString(long index, long type, string value) { SetString(index, value); }
        public void SetItemSet(long index, HncParameterSet set) { Put(index, set); }

        public int GetUInt(long index) { return (int)Convert.ToInt64(Get(index) ?? 0); }
        public int GetInt(long index) { return (int)Convert.ToInt64(Get(index) ?? 0); }
        public double GetFloat(long index) { return Convert.ToDouble(Get(index) ?? 0); }
        public string GetString(long index) { object value = Get(index); return value == null ? null : value.ToString(); }
        public HncParameterSet GetItemSet(long index) { return Get(index) as HncParameterSet; }

        public void Dispose() { }
    }

    /// <summary>An engine action on a marker; executing it hands its set to the engine.</summary>
    public partial class HncAction : IDisposable
    {
        public HncAction(int actionId, HclAppModule.HclMarker marker) { ActionId = actionId; Marker = marker; }

        public int ActionId { get; private set; }
        public HclAppModule.HclMarker Marker { get; private set; }

        public bool Execute(HncParameterSet set)
        {
            return HclAppModule.HclActionManager.GetInstance().ExecuteAction(Marker, ActionId, set);
        }

        /// <summary>
        /// Fills the set with the action's current values, those of a fresh, empty workbook: the sub-sets and arrays of
        /// its kind of set are there and empty (the cell format's number format and paragraph, the external links' paths and states,
        /// the text-to-columns formats and break positions).
        /// </summary>
        public bool GetDefault(HncParameterSet set)
        {
            if (set == null) return false;
            long[] ids;
            if (defaultSubSets.TryGetValue(set.SetId, out ids))
                foreach (long id in ids) set.SetItemSet(id, new HncParameterSet(id));
            if (defaultArrays.TryGetValue(set.SetId, out ids))
                foreach (long id in ids) set.SetItemArray(id, new HncParameterArray());
            return true;
        }

        private static readonly Dictionary<uint, long[]> defaultSubSets = new Dictionary<uint, long[]> { { 20007, new long[] { 20004, 23043 } } };
        private static readonly Dictionary<uint, long[]> defaultArrays = new Dictionary<uint, long[]> { { 1070, new long[] { 16386, 16389 } }, { 1071, new long[] { 16391, 16392 } } };

        public void Dispose() { }
    }
}
