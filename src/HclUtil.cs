namespace Hcl
{
    public static class HclUtil
    {
        /// <summary>An ARGB colour as the engine keeps it (0x00BBGGRR); the alpha is dropped.</summary>
        public static uint ColorToInt(uint argb)
        {
            return ((argb >> 16) & 0xFF) | (argb & 0xFF00) | ((argb & 0xFF) << 16);
        }
    }
}
