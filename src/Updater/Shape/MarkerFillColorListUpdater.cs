/*
 * Color-picker updater for marker fill whose base is built with parameter type 55, and which can
 * also fetch the current frame's MarkerInfo parameter set.
 */
using HncParameterSetModule;
using HclEngineWrapper;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Shape
{
    class MarkerFillColorListUpdater : ColorPickerUpdater
    {
		public MarkerFillColorListUpdater() : base( (HclAppModule.ParameterType)55 )
        {
        }

		/// <summary>
		/// Returns null when there is no current frame or UI helper; otherwise returns whatever
		/// GetParameterSet gives for MarkerInfo, which may itself be null.
		/// </summary>
		protected HncParameterSetModule.HncParameterSet GetParameterMarkerSet( )
		{
			HclFrame frame = HclApp.Instance.Current;
			if ( null == frame )
				return null;

			HclAppModule.UIHelper helper = frame.GetUIHelper( );
			if ( null == helper )
				return null;

			HncParameterSetModule.HncParameterSet paramSet = helper.GetParameterSet( HclAppModule.ParameterType.MarkerInfo , -1 , -1 );
			return paramSet;
		}
    }
}
