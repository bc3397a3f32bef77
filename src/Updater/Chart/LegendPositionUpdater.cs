/*
 * Selects the legend position entry from item 40961 of the legend parameter set, reordering the
 * stored value into list order.
 */
using Hnc.Controls.Widgets;
using Hcl.Updater;

using HncParameterSetModule;

namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 범례 위치 갱신
	/// </summary>
    class LegendPositionUpdater : HclSelectEditableUpdater
	{
		protected override int OnGetSelectedIndex(string id)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return -1;

			HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
			if (uiHelper == null)
				return -1;

			HncParameterSet parameterSet = uiHelper.GetParameterSet(HclAppModule.ParameterType.Legend);
			if (parameterSet == null)
				return -1;
			if (parameterSet.ItemExist(40961) == false)
			{
				parameterSet.Dispose();
				parameterSet = null;
				return -1;
			}


			int siPosition = (int)parameterSet.GetUInt(40961);
			int siRtn = 0;
			// Stored 0, 1 and 2 become entries 1, 2 and 3, stored 3 becomes entry 0, and 4 stays
			// 4. Any other value falls through to entry 0.
			switch (siPosition)
			{
				case 0:
					{
						siRtn = 1;
						break;
					}
				case 1:
					{
						siRtn = 2;
						break;
					}
				case 2:
					{
						siRtn = 3;
						break;
					}
				case 3:
					{
						siRtn = 0;
						break;
					}
				case 4:
					{
						siRtn = 4;
						break;
					}
			}

			parameterSet.Dispose();
			parameterSet = null;
			return siRtn;
		}
	}
}
