namespace Hcl.Define
{
    public static partial class HclDef
    {
        /// <summary>The kind of collection a list item belongs to (the type code of its index items).</summary>
        public enum HclCollectionType : uint { ListObject = 9 }

        /// <summary>The side panes (workspaces) of a frame.</summary>
        public enum HclWorkSpaceType { UserCatalog = 0 }
    }
}
