/*
 * Wraps the selected list index, unchanged, in a new parameter set under its own key; index -1
 * yields null instead of a set.
 */
namespace Hcl.Actor.Shape
{
    class MarkerPenCapActor : HclSelectEditableActor
    {
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            // 인덱스 -1은 처리 안함.
            if (itemIndex == -1)
                return null;

            HncParameterSetModule.HncParameterSet outlineSet = new HncParameterSetModule.HncParameterSet(40963);
            outlineSet.SetUInt(40964, 6, itemIndex);

            return outlineSet;
        }
    }
}
