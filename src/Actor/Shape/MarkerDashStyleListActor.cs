/*
 * Builds the parameter set for a chosen list item. Item 0 yields an outer set that carries a
 * nested set holding zero, while every other item yields one flat set holding the item index minus
 * one.
 */
namespace Hcl.Actor.Shape
{
    class MarkerDashStyleListActor : HclSelectEditableActor
    {
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (itemIndex == 0)
            {   // 없음
                HncParameterSetModule.HncParameterSet outlineSet = new HncParameterSetModule.HncParameterSet(32788);
                HncParameterSetModule.HncParameterSet param = new HncParameterSetModule.HncParameterSet(40971);
                param.SetUInt(40962, 6, 0);
                
                outlineSet.SetItemSet(40971, param);
                param.Dispose(); param = null;
                return outlineSet;
            }

            HncParameterSetModule.HncParameterSet lineSet = new HncParameterSetModule.HncParameterSet(40963);
            // Item 1 stores 0 and item 3 stores 2.
            lineSet.SetUInt(40963, 6, itemIndex - 1);
            return lineSet;
        }
    }
}
