/*
 * Gradation list updater for marker outlines that selects the helper's gradient brush index only
 * in the list group that index belongs to.
 */
using System.Collections.Generic;
using HclEngineWrapper;
using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;

namespace Hcl.Updater.Shape
{
    class MarkerOutlineGradationListUpdater : FillGradationListUpdater
    {
		protected override int OnGetSelectedIndex( string id )
		{
			if ( null == id )
				return -1;

			HclFrame frame = HclApp.Instance.Current;
			if ( null == frame )
				return -1;

			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if ( null == helper )
				return -1;

			KeyValuePair<int, bool> gradientBrushIndex = helper.GetGradientBrushIndex( (HclAppModule.ParameterType)54 );
			// Value true maps to group 0 and false to group 1; for example, Key 3 with Value false
			// is returned only when OnGetGroupIndex(id) is 1, and any other group gets -1.
			int groupIndex = gradientBrushIndex.Value ? 0 : 1;
			int index = gradientBrushIndex.Key;
			int listGroupIndex = OnGetGroupIndex( id );
			if ( groupIndex == listGroupIndex )
			{
				return index;
			}
			return -1;
		}
    }
}
