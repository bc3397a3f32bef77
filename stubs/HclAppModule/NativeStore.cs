// Stand-in for the native engine: what every proxy of the stand-in keeps. A value set through a SetX call is what the
// matching GetX/IsX call answers; anything never set answers the type's neutral value.
using System.Collections.Generic;

namespace HclAppModule
{
    public class NativeStore
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetValue(string key, object value)
        {
            values[key] = value;
        }

        /// <summary>Forgets every value set.</summary>
        public void Clear() { values.Clear(); }

        public T GetValue<T>(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : default(T);
        }
    }
}
