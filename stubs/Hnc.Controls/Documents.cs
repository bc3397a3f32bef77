// Stand-in for the maker's UI framework (Hnc.Controls.Documents): the item of a recent-items list, which remembers the
// group and the item of the gallery it came from.
namespace Hnc.Controls.Documents
{
    public partial class RecentData : Data
    {
        public RecentData(string caption, Image image, int groupIndex, int itemIndex)
            : base(caption, image)
        {
            GroupIndex = groupIndex;
            ItemIndex = itemIndex;
        }

        public int GroupIndex { get; set; }
        public int ItemIndex { get; set; }
    }
}
