// Stand-in for the native parameter-set module (HncParameterSetModule): copying a set into another.
namespace HncParameterSetModule
{
    public partial class HncParameterSet
    {
        /// <summary>Copies every item into the target set.</summary>
        public void Clone(HncParameterSet target)
        {
            foreach (var item in items) target.items[item.Key] = item.Value;
        }
    }
}
