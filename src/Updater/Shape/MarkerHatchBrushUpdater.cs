/*
 * Hatch brush updater that hands its base the marker's brush info set, reached from MarkerInfo
 * through ShapeBrushInfoSet and then BrushInfoSet. A missing frame, helper, set or item at any
 * step yields null.
 */
using HclEngineWrapper;
using HncParameterSetModule;
using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;

namespace Hcl.Updater.Shape
{
	class MarkerHatchBrushUpdater : HatchBrushUpdater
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
			if ( false == childSet.ItemExist( ParamID.ShapeBrushInfoSetItemSet_BrushInfoSet ) )
				return null;
			childSet = childSet.GetItemSet( ParamID.ShapeBrushInfoSetItemSet_BrushInfoSet );
			if ( null == childSet )
				return null;
			// The brush set is returned only if it also holds item 40965; otherwise the base
			// receives null even though the chain exists.
			if ( false == childSet.ItemExist( 40965 ) )
				return null;
			return childSet;
		}
	}
}
