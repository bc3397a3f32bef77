/*
 * Shows, on a color picker, the app's recent colors and a current color converted from the
 * parameter set of a subclass-chosen parameter type. A missing widget, frame, helper or picker
 * ends the update early.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hnc.Office.Util;
using HncParameterSetModule;

namespace Hcl.Updater
{
	abstract class ColorPickerUpdater : HclUpdater
	{
		private HclAppModule.ParameterType parameterType;

		public ColorPickerUpdater(HclAppModule.ParameterType parameterType)
		{
			this.parameterType = parameterType;
		}

		protected override void OnUpdate(Widget widget, int flag)
		{
			if (widget == null)
				return;

			HclFrame frame = HclApp.Instance.Current;
			if (frame == null)
				return;

			HclAppModule.UIHelper helper = frame.GetUIHelper();
			if (helper == null)
				return;

			ColorPicker colorPicker = widget as ColorPicker;
			if (colorPicker == null)
				return;

			colorPicker.RecentColors = HclApp.RecentManager.GetColors(HclApp.PathManager.AppName, null);
			HncParameterSet paramSet = helper.GetParameterSet(parameterType, -1, -1);
			colorPicker.CurrentColor = ParameterSetUtil.ToColorInfo(paramSet);
			// The set is released once its color has been copied into the picker.
			if (paramSet != null)
				paramSet.Dispose();
		}
	}
}
