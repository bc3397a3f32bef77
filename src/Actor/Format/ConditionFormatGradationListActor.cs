/*
 * Color-scale list for conditional formatting with a single group: item index 0..11 selects
 * GRADIENTCOLORSCALE1..12, and every item uses an empty parameter set with id 0.
 */
using System;
using Hnc.Office.Controls;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    class ConditionFormatGradationListActor : HclSelectEditableActor
    {
        /// <summary>
        /// Values are implicit, from Gradation_1 = 0 to Gradation_12 = 11, matching the item index.
        /// </summary>
        public enum Type
        {
            Gradation_1, Gradation_2, Gradation_3, Gradation_4, Gradation_5, Gradation_6,
            Gradation_7, Gradation_8, Gradation_9, Gradation_10, Gradation_11, Gradation_12,
        }

        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            HncParameterSetModule.HncParameterSet ret = new HncParameterSetModule.HncParameterSet(0);

            return ret;
        }

        /// <summary>
        /// For example, item index 9 is Gradation_10 and gives GRADIENTCOLORSCALE10; any index
        /// outside 0..11 gives -1.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {
            switch ( (Type)itemIndex )
            {
                case Type.Gradation_1:  return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE1;
                case Type.Gradation_2:  return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE2;
                case Type.Gradation_3:  return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE3;
                case Type.Gradation_4:  return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE4;
                case Type.Gradation_5:  return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE5;
                case Type.Gradation_6:  return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE6;
                case Type.Gradation_7:  return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE7;
                case Type.Gradation_8:  return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE8;
                case Type.Gradation_9:  return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE9;
                case Type.Gradation_10: return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE10;
                case Type.Gradation_11: return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE11;
                case Type.Gradation_12: return WorkId.WORK_FORMAT_CONDITION_GRADIENTCOLORSCALE12;
            }

            return -1;
        }
    }
}
