/*
 * Checks the legend overlay toggle when the legend parameter set from the UI helper holds item
 * 40962 with value 1. A missing frame, helper, set or item leaves it unchecked.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Chart
{
	class LegendOverlayUpdater : HclCheckableUpdater
	{
		protected override bool OnIsChecked()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return false;

			HncParameterSetModule.HncParameterSet parameterSet = uiHelper.GetParameterSet(HclAppModule.ParameterType.Legend);
			if (parameterSet == null)
				return false;
			if (parameterSet.ItemExist(40962) == false)
			{
				parameterSet.Dispose();
				parameterSet = null;
				return false;
			}

			bool bIsLegendOverlay = false;
			if (parameterSet.GetInt(40962) == 1)
			{
				bIsLegendOverlay = true;
			}
			// The parameter set is disposed on both paths that obtained one.
			parameterSet.Dispose();
			parameterSet = null;
			return bIsLegendOverlay;
		}
	}
}
