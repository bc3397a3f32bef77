/*
 * Maps a selected item index to a set of type 2150 whose item 28672 holds that index as an
 * unsigned value; an index of -1 yields null instead.
 */
using Hcl;
using HncParameterSetModule;
using HncAppModule;

namespace Hcl.Actor.Insert
{
    internal class InsertWordshopListActor : HclSelectEditableActor
    {
        protected override HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if(itemIndex == -1)
                return null;

            HncParameterSet set = new HncParameterSet(2150);
            set.SetUInt(28672, 8, (uint)itemIndex);
            return set;
        }
    }
}
