/*
 * Turns a selected list index into a parameter set through a lookup table; index -1 yields null.
 */
namespace Hcl.Actor.Shape
{
    class MarkerPenJoinActor : HclSelectEditableActor
    {
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            // 인덱스 -1은 처리 안함.
            if (itemIndex == -1)
                return null;

            HncParameterSetModule.HncParameterSet outlineSet = new HncParameterSetModule.HncParameterSet(40963);
            // Item 0 stores 1, item 1 stores 2 and item 2 stores 0.
            int[] joinTypeList = new int[] { 1, 2, 0 };
            outlineSet.SetUInt(40965, 6, joinTypeList[itemIndex]);
            
            return outlineSet;
        }
    }
}
