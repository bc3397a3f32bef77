/*
 * Shrinks all four margins of the selected objects' format set by one step of the view's default
 * unit, clamping each at zero, then executes the actor's action with the changed set. Each margin
 * is read in twips, converted to logical units for the arithmetic, and converted back before it is
 * stored. A missing frame, UI helper or format set returns false before anything is changed.
 */
using Hnc.Controls;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class DecreaseMarginAllActor : HclActors.HclFrameActor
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

            int MIN_VALUE = 0;
            var unit = ((Hnc.Controls.Views.View)args.Sender).Engine.Framework.GetDefaultUnit();

            // The step is one of the default unit converted to logical units, so its size follows
            // the unit used by the view that sent the command.
            int interval = (int)Hnc.Controls.Native.UnitTypeConverter.ToLogical(1, unit, 7200, 1);

            int left = HclUnitConvDef.TWIPS_TO_HCLUNIT(formatSet.GetInt(16513)) - interval;
            int top = HclUnitConvDef.TWIPS_TO_HCLUNIT(formatSet.GetInt(16515)) - interval;
            int right = HclUnitConvDef.TWIPS_TO_HCLUNIT(formatSet.GetInt(16514)) - interval;
            int bottom = HclUnitConvDef.TWIPS_TO_HCLUNIT(formatSet.GetInt(16516)) - interval;

            // Clamping keeps margins from going negative: with a step of 10, a margin of 3 becomes
            // -7 and is stored as 0.
            left = (left <= MIN_VALUE ? MIN_VALUE : left);
            top = (top <= MIN_VALUE ? MIN_VALUE : top);
            right = (right <= MIN_VALUE ? MIN_VALUE : right);
            bottom = (bottom <= MIN_VALUE ? MIN_VALUE : bottom);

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
