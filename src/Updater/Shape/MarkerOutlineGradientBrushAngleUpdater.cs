/*
 * Gradient angle updater that hands its base the marker pen's SolidFillInfoSet, walking
 * MarkerInfo, ShapeBrushInfoSet, PenInfoSet and SolidFillInfoSet and returning null at the first
 * missing frame, helper, set or item. The chain matches MarkerOutlineColorUpdater and
 * MarkerOutlineSolidBrushUpdater, so all three read the same set.
 */
using HclEngineWrapper;
using HncParameterSetModule;
using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;

namespace Hcl.Updater.Shape
{
	class MarkerOutlineGradientBrushAngleUpdater : OutlineGradientBrushAngleUpdater
	{
		protected override HncParameterSetModule.HncParameterSet GetParameterSet()
		{
			HclFrame frame = HclApp.Instance.Current;
			if ( null == frame )
				return null;
			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if ( null == helper )
				return null;
			HncParameterSetModule.HncParameterSet set = helper.GetParameterSet ( HclAppModule.ParameterType.MarkerInfo , -1 , -1 );
			if ( null == set )
				return null;

			if ( false == set.ItemExist( ParamID.MarkerInfoSetItemSet_ShapeBrushInfoSet ) )
				return null;
			HncParameterSetModule.HncParameterSet childSet = set.GetItemSet( ParamID.MarkerInfoSetItemSet_ShapeBrushInfoSet );
			if ( null == childSet )
				return null;

			if ( false == childSet.ItemExist( ParamID.ShapeBrushInfoSetItemSet_PenInfoSet ) )
				return null;
			HncParameterSetModule.HncParameterSet childPenSet = childSet.GetItemSet( ParamID.ShapeBrushInfoSetItemSet_PenInfoSet );
			if ( null == childPenSet )
				return null;

			// No item inside the fill set is checked here, unlike
			// MarkerOutlineGradientBrushUpdater, which also requires item 40964.
			if ( false == childPenSet.ItemExist( ParamID.PenBrushInfoSetItemSet_SolidFillInfoSet ) )
				return null;
			HncParameterSetModule.HncParameterSet childfillSet = childPenSet.GetItemSet( ParamID.PenBrushInfoSetItemSet_SolidFillInfoSet );
			if ( null == childfillSet )
				return null;

			return childfillSet;
		}
	}
}
