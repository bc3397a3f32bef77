namespace Hcl
{
    /// <summary>
    /// The application's properties by id, shared by the frames, the dialogs and the engine: they are kept in the
    /// engine's application properties, where its updaters read them.
    /// </summary>
    public class HclAppProperty
    {
        /// <summary>The properties kept by name; each is the id of its value.</summary>
        public enum Key : uint
        {
            FillColor = 3, PICTURE_FILL = 7, RecentBrushPath, RecentPenPath,
            TextFillColor = 100, CellBorderColor = 103, CellBorderStyle = 127,
            FillButton = 104, OutlineButton = 105, SHAPE_FILL = FillButton, LINE_FILL = OutlineButton, PK_TEXT_FILL_COLOR = 106, PK_TEXT_LINE_COLOR = 108
        }

        /// <summary>Kept in the engine's application properties, where the engine's own flags are too.</summary>
        private readonly HclAppModule.AppPropertyProxy properties = HclAppModule.HclEngineProxy.GetInstance().GetAppProperty();

        public void SetProperty(uint id, object value)
        {
            properties.SetValue(id.ToString(), value);
        }

        public void SetProperty(Key id, object value)
        {
            SetProperty((uint)id, value);
        }

        public object GetProperty(uint id)
        {
            return properties.GetValue<object>(id.ToString());
        }

        public object GetProperty(Key key)
        {
            return GetProperty((uint)key);
        }

        public bool GetProperty(uint id, out int value)
        {
            value = 0;
            return GetProperty(id, ref value);
        }

        public bool GetProperty(uint id, out uint value)
        {
            value = 0;
            return GetProperty(id, ref value);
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
