/*
 * Declares an equation editor dialog actor that adds nothing to HclParamActor, and an equation
 * gallery actor that sends the picked item index.
 */
using HclEngineWrapper;
using HclAppModule;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hnc.Controls;

namespace Hcl.Actor.Insert
{
    internal class EquationEditorDlgActor : HclParamActor
    {
    }

    class InsertEquationListActor : HclSelectEditableActor
    {
        /// <summary>
        /// Returns null only when both indices are -1. Otherwise itemIndex alone is written as
        /// HCELL_INSERT_EQUATION_INDEX and groupIndex is ignored.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (groupIndex == -1 && itemIndex == -1)
                return null;

            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(SetId);
            set.SetUInt((int)HwpCtrl.XPARA_HCELL_INSERT_EQUATION.HCELL_INSERT_EQUATION_INDEX, 8, itemIndex);

            return set;
        }
    }
}
