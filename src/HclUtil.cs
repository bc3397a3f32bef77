namespace Hcl
{
    /// <summary>Conversions between the engine's colour values (0x00BBGGRR) and WPF colours.</summary>
    public static partial class HclUtil
    {
        public static System.Windows.Media.Color IntToColor(int colorRef)
        {
            return System.Windows.Media.Color.FromRgb((byte)(colorRef & 0xFF), (byte)((colorRef >> 8) & 0xFF), (byte)((colorRef >> 16) & 0xFF));
        }
    }
}
