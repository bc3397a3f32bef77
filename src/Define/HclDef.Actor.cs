namespace Hcl.Define
{
    public static partial class HclDef
    {
        /// <summary>The kind of collection a list item belongs to (the type code of its index items).</summary>
        public enum HclCollectionType : uint { ListObject = 9 }

        /// <summary>The side panes (workspaces) of a frame.</summary>
        public enum HclWorkSpaceType { UserCatalog = 0 }
    }

    public static class HclPageDef
    {
        /// <summary>The paper sizes of the paper list, in its order, as the printer's paper numbers.</summary>
        public static class PaperNumberList
        {
            // Letter, Legal, A3, A4, A5, B4, B5.
            private static readonly int[] numbers = { 1, 5, 8, 9, 11, 12, 13 };

            public static int GetPaperNumber(int index)
            {
                return index >= 0 && index < numbers.Length ? numbers[index] : -1;
            }
        }
    }
}
