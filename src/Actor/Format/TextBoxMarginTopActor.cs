/*
 * Builds the parameter set for a numeric margin edit. It takes the selected objects' format set,
 * stores the edited value in item 16515 after converting it from logical units to twips, and
 * returns the set. It returns null when the frame, helper or set is missing.
 */
using Hnc.Controls;
using HncParameterSetModule;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.Format
{
    internal class TextBoxMarginTopActor : HclActors.HclNumberEditableActor
    {
        protected override HncParameterSet OnGetParameterSet(double value)
        {
            HclFrame hclFrame = HclApp.Instance.Current;
            if (hclFrame == null)
            {
                return null;
            }

            var uiHelper = hclFrame.GetUIHelper();
            if (uiHelper == null)
            {
                return null;
            }

            HncParameterSet formatSet = uiHelper.GetObjectsFormatSet();
            if (formatSet == null)
            {
                return null;
            }

            // The cast truncates the edited value, so 12.7 is converted as 12.
            formatSet.SetInt(16515, 4,
                            HclUnitConvDef.HCLUNIT_TO_TWIPS((int)value));
            return formatSet;
        }
    }
}
