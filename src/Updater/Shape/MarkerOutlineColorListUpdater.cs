/*
 * Outline color list updater that can fetch the current frame's MarkerInfo parameter set,
 * returning null when there is no frame or UI helper.
 */
using HncParameterSetModule;
using HclEngineWrapper;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Shape
{
	class MarkerOutlineColorListUpdater : OutlineColorListUpdater
	{
		protected HncParameterSetModule.HncParameterSet GetParameterMarkerSet()
		{
			HclFrame frame = HclApp.Instance.Current;
			if ( null == frame )
				return null;

			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if ( null == helper )
				return null;

			HncParameterSetModule.HncParameterSet paramSet = helper.GetParameterSet( HclAppModule.ParameterType.MarkerInfo , -1 , -1 );
			return paramSet;
		}
	}
}
