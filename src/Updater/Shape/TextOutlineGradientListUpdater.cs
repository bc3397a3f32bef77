/*
 * A gradient list updater that selects the current LINE_GRAD_STOP_COLOR gradient only within the
 * group the item id belongs to. Any other group, a null id, or a missing frame or helper yields
 * -1.
 */
namespace Hcl.Updater.Shape
{
    using System.Collections.Generic;

    internal class TextOutlineGradientListUpdater : FillGradationListUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            if (id == null)
            {
                return -1;
            }
            HclAppModule.UIHelper helper = null;
            HclFrame current = HclApp.Instance.Current;
            if (current != null)
            {
                helper = current.GetUIHelper();
            }
            if (helper == null)
            {
                return -1;
            }
            KeyValuePair<int, bool> gradientBrushIndex = helper.GetGradientBrushIndex(HclAppModule.ParameterType.LINE_GRAD_STOP_COLOR);
            // A true flag maps to group 0 and false to group 1. For example, (3, false) returns 3
            // for an id in group 1 and -1 for an id in group 0.
            int groupIndex = gradientBrushIndex.Value ? 0 : 1;
            int index = gradientBrushIndex.Key;
            if (groupIndex == base.OnGetGroupIndex(id))
            {
                return index;
            }
            return -1;
        }
    }
}
