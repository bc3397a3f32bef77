using System.Collections.Generic;

namespace Hcl.Define
{
    /// <summary>The paper sizes of the page set-up list.</summary>
    public static partial class HclPageDef
    {
        /// <summary>The paper number of each item of the paper size list, index by index.</summary>
        public static class PaperNumberList
        {
            public static readonly List<int> list = new List<int>();

            /// <summary>-1 for an index outside the list.</summary>
            public static int GetPaperNumber(int index)
            {
                return index >= 0 && index < list.Count ? list[index] : -1;
            }
        }

        /// <summary>Which picture of the IDD_PaperSize data source shows a paper number.</summary>
        public static class PaperSizeImageUtil
        {
            // Paper numbers of the pictures in data-source order: letter, legal, A3, A4, A5, B4, B5; others use the last.
            private static readonly int[] numbers = { 1, 5, 8, 9, 11, 12, 13 };

            public static int GetPaperSizeImageIndex(int number)
            {
                int index = System.Array.IndexOf(numbers, number);
                return index < 0 ? numbers.Length : index;
            }
        }
    }

    /// <summary>Unit conversions of the engine's values.</summary>
    public static partial class HclUnitConvDef
    {
        /// <summary>Twips (1440 an inch) to the program's logical unit (7200 an inch).</summary>
        public static int TWIPS_TO_HCLUNIT(int twips)
        {
            return twips * 5;
        }
    }
}
