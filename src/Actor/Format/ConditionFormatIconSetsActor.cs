/*
 * Icon-set list for conditional formatting with four groups, arrow, shape, others and rating,
 * which hold 7, 5, 3 and 5 items. The group comes from the control id and the item index within
 * the group selects the work id. Every item uses an empty parameter set with id 0.
 */
using System;
using Hnc.Office.Controls;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    class ConditionFormatIconSetsActor : HclSelectEditableActor
    {
        public enum List
        {
            Arrow,
            Shape,
            Others,
            Recommandation,
        }

        /// <summary>
        /// Numbering restarts at 0 in each group, so several names share a value; the group index
        /// decides which name is meant.
        /// </summary>
        public enum Type
        {
            Icon_1 = 0, Icon_2 = 1, Icon_3 = 2, Icon_4 = 3, Icon_5 = 4, Icon_6 = 5, Icon_7 = 6, // Arrow
            Icon_8 = 0, Icon_9 = 1, Icon_10 = 2, Icon_11 = 3, Icon_12 = 4,                      // Shape
            Icon_13 = 0, Icon_14 = 1, Icon_15 = 2,                                              // Others
            Icon_16 = 0, Icon_17 = 1, Icon_18 = 2, Icon_19 = 3, Icon_20 = 4,                    // Recommandation
        }

        /// <summary>
        /// Maps the four control ids to group indexes; a null or unknown id returns -1.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            if (id == null)
                return -1;

            switch (id)
            {
                case "IDC_Arrow":
                    return (int)ConditionFormatIconSetsActor.List.Arrow;

                case "IDC_Shape":
                    return (int)ConditionFormatIconSetsActor.List.Shape;

                case "IDC_Others":
                    return (int)ConditionFormatIconSetsActor.List.Others;

                case "IDC_Recommandation":
                    return (int)ConditionFormatIconSetsActor.List.Recommandation;

                default:
                    break;
            }

            return -1;
        }

        /// <summary>
        /// Every item gets the same empty set with id 0; the icon choice is carried only by the
        /// action id.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            HncParameterSetModule.HncParameterSet ret = new HncParameterSetModule.HncParameterSet(0);

            return ret;
        }

        /// <summary>
        /// For example, the Others group with item 1 is Icon_14 and gives INDICATOR2. Shape work
        /// ids are numbered 8..12, while Others and Recommandation start at 1. An unknown group or
        /// an out-of-range item returns -1.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {
            if (groupIndex == (int)List.Arrow)
            {
                switch ((Type)itemIndex) 
                {
                    case Type.Icon_1: return WorkId.WORK_FORMAT_CONDITION_ICONSDIRECTION1;
                    case Type.Icon_2: return WorkId.WORK_FORMAT_CONDITION_ICONSDIRECTION2;
                    case Type.Icon_3: return WorkId.WORK_FORMAT_CONDITION_ICONSDIRECTION3;
                    case Type.Icon_4: return WorkId.WORK_FORMAT_CONDITION_ICONSDIRECTION4;
                    case Type.Icon_5: return WorkId.WORK_FORMAT_CONDITION_ICONSDIRECTION5;
                    case Type.Icon_6: return WorkId.WORK_FORMAT_CONDITION_ICONSDIRECTION6;
                    case Type.Icon_7: return WorkId.WORK_FORMAT_CONDITION_ICONSDIRECTION7;
                }
            }
            else if (groupIndex == (int)List.Shape)
            {
                switch ((Type)itemIndex)
                {
                    case Type.Icon_8: return WorkId.WORK_FORMAT_CONDITION_ICONSSHAPE8;
                    case Type.Icon_9: return WorkId.WORK_FORMAT_CONDITION_ICONSSHAPE9;
                    case Type.Icon_10: return WorkId.WORK_FORMAT_CONDITION_ICONSSHAPE10;
                    case Type.Icon_11: return WorkId.WORK_FORMAT_CONDITION_ICONSSHAPE11;
                    case Type.Icon_12: return WorkId.WORK_FORMAT_CONDITION_ICONSSHAPE12;
                }
            }
            else if (groupIndex == (int)List.Others)
            {
                switch ((Type)itemIndex)
                {
                    case Type.Icon_13: return WorkId.WORK_FORMAT_CONDITION_ICONSINDICATOR1;
                    case Type.Icon_14: return WorkId.WORK_FORMAT_CONDITION_ICONSINDICATOR2;
                    case Type.Icon_15: return WorkId.WORK_FORMAT_CONDITION_ICONSINDICATOR3;
                }
            }
            else if (groupIndex == (int)List.Recommandation)
            {
                switch ((Type)itemIndex)
                {
                    case Type.Icon_16: return WorkId.WORK_FORMAT_CONDITION_ICONSRATING1;
                    case Type.Icon_17: return WorkId.WORK_FORMAT_CONDITION_ICONSRATING2;
                    case Type.Icon_18: return WorkId.WORK_FORMAT_CONDITION_ICONSRATING3;
                    case Type.Icon_19: return WorkId.WORK_FORMAT_CONDITION_ICONSRATING4;
                    case Type.Icon_20: return WorkId.WORK_FORMAT_CONDITION_ICONSRATING5;
                }
            }

            return -1;
        }
    }
}
