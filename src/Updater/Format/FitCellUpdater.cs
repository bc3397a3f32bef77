/*
 * Sets a check widget's checked state and enablement from the current selection's format info set,
 * then disposes the set.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using HncParameterSetModule;
using Hcl.Define;

namespace Hcl.Updater.Format
{
	class FitCellUpdater : HclCheckableUpdater
	{
		protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
		{
			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if (helper == null)
				return;

			HncParameterSet paramSet = helper.GetFormatInfoSet();
			if (paramSet == null)
				return;

			// These defaults (unchecked and enabled) hold when the mix items are absent or not 1.
			bool bChecked = false;
			bool bEnable = true;
			// When alignment mix is 1 and wrap type is 1, the widget becomes disabled and
			// unchecked.
			if (paramSet.ItemExist((int)HclAppModule.ParameterType.ALIGNMENT_MIX))
			{
				if (paramSet.GetInt((int)HclAppModule.ParameterType.ALIGNMENT_MIX) == 1)
				{
					if (paramSet.GetInt((int)HclAppModule.ParameterType.HNC_WRAP_TYPE) == 1)
					{
						bChecked = false;
						bEnable = false;
					}

				}
			}

			// This later block can overwrite the check state: true only when the horizontal align
			// style equals ESAT. It can therefore set checked even after the wrap case above
			// disabled the widget.
			if (paramSet.ItemExist((int)HclAppModule.ParameterType.HORIZALIGN_MIX))
			{
				if (paramSet.GetInt((int)HclAppModule.ParameterType.HORIZALIGN_MIX) == 1)
				{
					bChecked = (paramSet.GetInt((int)HclAppModule.ParameterType.HNC_HOR_ALIGN_STYLE) == (int)HmStruct.HncHorzAlignType.ESAT);
				}
			}

			ICheckable checkButton = widget as ICheckable;
			checkButton.IsChecked = bChecked;
			widget.IsEnabled = bEnable;

			if (paramSet != null)
			{
				paramSet.Dispose();
				paramSet = null;
			}

		}
	}
}
