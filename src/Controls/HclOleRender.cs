/*
 * Names the sixteen OLE object verbs by index as int constants in a nested static class, from
 * verb00 = 0 to verb0F = 15, one constant for each value.
 */
namespace Hcl.Controls.Render
{
    public static class HclOleRender
    {
        /// <summary>The verbs of an OLE object, by index.</summary>
        public static class ObjectVerbs
        {
            public const int verb00 = 0;
            public const int verb01 = 1;
            public const int verb02 = 2;
            public const int verb03 = 3;
            public const int verb04 = 4;
            public const int verb05 = 5;
            public const int verb06 = 6;
            public const int verb07 = 7;
            public const int verb08 = 8;
            public const int verb09 = 9;
            /// <summary>
            /// From here the suffix reads as a hexadecimal digit: verb0A is 10, and verb0F, the
            /// last one, is 15.
            /// </summary>
            public const int verb0A = 10;
            public const int verb0B = 11;
            public const int verb0C = 12;
            public const int verb0D = 13;
            public const int verb0E = 14;
            public const int verb0F = 15;
        }
    }
}
