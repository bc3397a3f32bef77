/*
 * Data-bar list for conditional formatting with two groups, gradient fill and solid fill. The
 * group comes from the control id, and the item index within the group selects one of six work
 * ids. Every item shares an empty parameter set with id 0.
 */
using System;
using Hnc.Office.Controls;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    class ConditionFormatDatabarActor : HclSelectEditableActor
    {
        public enum List
        {
            GradientFill,
            SolidFill,
        }

        /// <summary>
        /// Item values restart at 0 in each group, so DataBar_7 has the same value as DataBar_1;
        /// the group index decides which half applies. For example, SolidFill with item 2 is
        /// DataBar_9, which gives SOLID3.
        /// </summary>
        public enum Type
        {
            DataBar_1 = 0, DataBar_2 = 1, DataBar_3 = 2, DataBar_4 = 3, DataBar_5 = 4, DataBar_6 = 5, // GradientFill
            DataBar_7 = 0, DataBar_8 = 1, DataBar_9 = 2, DataBar_10 = 3, DataBar_11 = 4, DataBar_12 = 5,  // SolidFill
        }

        /// <summary>
        /// A null or unrecognised control id returns -1.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            if (id == null)
                return -1;

            switch (id)
            {
                case "IDC_Gradient":
                    return (int)ConditionFormatDatabarActor.List.GradientFill;

                case "IDC_Solid":
                    return (int)ConditionFormatDatabarActor.List.SolidFill;

                default:
                    break;
            }

            return -1;
        }

        /// <summary>
        /// Every item gets the same empty set with id 0; the choice is carried by the action id.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            HncParameterSetModule.HncParameterSet ret = new HncParameterSetModule.HncParameterSet(0);

            return ret;
        }

        /// <summary>
        /// An unknown group, or an item index outside 0..5, falls through to -1.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {
            if (groupIndex == (int)List.GradientFill)
            {
                switch ((Type)itemIndex)
                {
                    case Type.DataBar_1: return WorkId.WORK_FORMAT_CONDITION_GRADIENT1;
                    case Type.DataBar_2: return WorkId.WORK_FORMAT_CONDITION_GRADIENT2;
                    case Type.DataBar_3: return WorkId.WORK_FORMAT_CONDITION_GRADIENT3;
                    case Type.DataBar_4: return WorkId.WORK_FORMAT_CONDITION_GRADIENT4;
                    case Type.DataBar_5: return WorkId.WORK_FORMAT_CONDITION_GRADIENT5;
                    case Type.DataBar_6: return WorkId.WORK_FORMAT_CONDITION_GRADIENT6;
                }
            }
            else if (groupIndex == (int)List.SolidFill)
            {
                switch ((Type)itemIndex)
                {
                    case Type.DataBar_7: return WorkId.WORK_FORMAT_CONDITION_SOLID1;
                    case Type.DataBar_8: return WorkId.WORK_FORMAT_CONDITION_SOLID2;
                    case Type.DataBar_9: return WorkId.WORK_FORMAT_CONDITION_SOLID3;
                    case Type.DataBar_10: return WorkId.WORK_FORMAT_CONDITION_SOLID4;
                    case Type.DataBar_11: return WorkId.WORK_FORMAT_CONDITION_SOLID5;
                    case Type.DataBar_12: return WorkId.WORK_FORMAT_CONDITION_SOLID6;
                }
            }

            return -1;
        }
    }
}
