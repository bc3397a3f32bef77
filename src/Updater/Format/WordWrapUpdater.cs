/*
 * Reports the widget as checked when the format info set has alignment mix equal to 1 and wrap
 * type equal to 1.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using HncParameterSetModule;

namespace Hcl.Updater.Format
{
	class WordWrapUpdater : HclCheckableUpdater
	{
		protected override bool OnIsChecked()
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return false;

			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if (helper == null)
				return false;

			HncParameterSet paramSet = helper.GetFormatInfoSet();
			if (paramSet == null)
				return false;

			bool bChecked = false;
			// A missing or non-1 alignment mix item leaves the result false. The set is disposed
			// before returning.
			if (paramSet.ItemExist((int)HclAppModule.ParameterType.ALIGNMENT_MIX))
			{
				if (paramSet.GetInt((int)HclAppModule.ParameterType.ALIGNMENT_MIX) == 1)
				{
					bChecked = (paramSet.GetInt((int)HclAppModule.ParameterType.HNC_WRAP_TYPE) == 1);
				}
			}

			if (paramSet != null)
			{
				paramSet.Dispose();
				paramSet = null;
			}

			return bChecked;
		}
	}
}
