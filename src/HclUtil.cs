namespace Hcl
{
    /// <summary>Conversions between the engine's colour values (0x00BBGGRR) and WPF colours.</summary>
    public static partial class HclUtil
    {
        /// <summary>An ARGB colour as the engine keeps it (0x00BBGGRR); the alpha is dropped.</summary>
        public static uint ColorToInt(uint argb)
        {
            return ((argb >> 16) & 0xFF) | (argb & 0xFF00) | ((argb & 0xFF) << 16);
        }

        public static System.Windows.Media.Color IntToColor(int colorRef)
        {
            return System.Windows.Media.Color.FromRgb((byte)(colorRef & 0xFF), (byte)((colorRef >> 8) & 0xFF), (byte)((colorRef >> 16) & 0xFF));
        }
    }
}
