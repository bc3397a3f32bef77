using System.Collections.Generic;

namespace Hcl
{
    /// <summary>
    /// The application's properties by id, shared by the frames, the dialogs and the engine.
    /// </summary>
    public class HclAppProperty
    {
        private readonly Dictionary<uint, object> properties = new Dictionary<uint, object>();

        public void SetProperty(uint id, object value)
        {
            properties[id] = value;
        }

        public object GetProperty(uint id)
        {
            object value;
            return properties.TryGetValue(id, out value) ? value : null;
        }

        /// <summary>
        /// Leaves the value as it is when the property was never set or holds another type.
        /// </summary>
        public bool GetProperty<T>(uint id, ref T value)
        {
            object stored = GetProperty(id);
            if (!(stored is T))
                return false;
            value = (T)stored;
            return true;
        }
    }
}
