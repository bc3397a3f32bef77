/*
 * Grows all four margins of the selected objects' format set by one step of the view's default
 * unit, capping each at 155906 logical units, then executes the actor's action with the changed
 * set. It works like DecreaseMarginAllActor except for the sign of the step and the bound it
 * clamps to. A missing frame, UI helper or format set returns false before anything is changed.
 */
using Hnc.Controls;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class IncreaseMarginAllActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame hclFrame = HclApp.Instance.Current;
            if (hclFrame == null)
            {
                return false;
            }

            var uiHelper = hclFrame.GetUIHelper();
            if (uiHelper == null)
            {
                return false;
            }

            HncParameterSet formatSet = uiHelper.GetObjectsFormatSet();
            if (formatSet == null)
            {
                return false;
            }

            int MAX_VALUE = 155906;
            var unit = ((Hnc.Controls.Views.View)args.Sender).Engine.Framework.GetDefaultUnit();
            // The step is one of the sending view's default unit expressed in logical units, so
            // changing that unit changes how far each margin moves.
            int interval = (int)Hnc.Controls.Native.UnitTypeConverter.ToLogical(1, unit, 7200, 1);

            // Items 16513, 16515, 16514 and 16516 are read as left, top, right and bottom, and
            // they are written back with the same pairing below.
            int left = HclUnitConvDef.TWIPS_TO_HCLUNIT(formatSet.GetInt(16513)) + interval;
            int top = HclUnitConvDef.TWIPS_TO_HCLUNIT(formatSet.GetInt(16515)) + interval;
            int right = HclUnitConvDef.TWIPS_TO_HCLUNIT(formatSet.GetInt(16514)) + interval;
            int bottom = HclUnitConvDef.TWIPS_TO_HCLUNIT(formatSet.GetInt(16516)) + interval;

            // The cap is in logical units: a margin that would pass 155906 is capped there, and each
            // margin is then converted back to twips (divided by 5, truncated) before SetInt. For
            // example, 155900 plus a step of 10 is capped at 155906 and stored as 31181 twips.
            left = (left >= MAX_VALUE ? MAX_VALUE : left);
            top = (top >= MAX_VALUE ? MAX_VALUE : top);
            right = (right >= MAX_VALUE ? MAX_VALUE : right);
            bottom = (bottom >= MAX_VALUE ? MAX_VALUE : bottom);

            formatSet.SetInt(16513, 4,
                            HclUnitConvDef.HCLUNIT_TO_TWIPS(left));
            formatSet.SetInt(16515, 4,
                            HclUnitConvDef.HCLUNIT_TO_TWIPS(top));
            formatSet.SetInt(16514, 4,
                            HclUnitConvDef.HCLUNIT_TO_TWIPS(right));
            formatSet.SetInt(16516, 4,
                            HclUnitConvDef.HCLUNIT_TO_TWIPS(bottom));

            return hclFrame.ExecuteSetAction(this.ActionId, formatSet);
        }
    }
}
