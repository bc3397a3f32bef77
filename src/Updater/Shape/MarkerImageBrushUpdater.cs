/*
 * Image brush updater that hands its base the marker's brush info set, reached through MarkerInfo,
 * ShapeBrushInfoSet and BrushInfoSet, returning null as soon as a frame, helper, set or item is
 * missing. Unlike the hatch variant it requires no extra item inside the final set.
 */
using HclEngineWrapper;
using HncParameterSetModule;
using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;

namespace Hcl.Updater.Shape
{
    class MarkerImageBrushUpdater : ImageBrushUpdater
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
			return childSet;
		}
	}
}
