/*
 * Base for color pickers: loads recent colors, then asks the UI helper for the color tied to this
 * updater's ActionId.
 */
using System;
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hcl.Define;

namespace Hcl.Updater
{
	abstract class HclColorPickerUpdater : HclUpdater
	{
		protected HclColorPickerUpdater()
		{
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

			UInt32 colorRef = 0u;
			// If GetColorRef returns false, the previous current color stays. A value of
			// 0xFFFFFFFF clears it to null instead of being converted.
			if (helper.GetColorRef(this.ActionId, out colorRef))
			{
				if (colorRef == 0xFFFFFFFF)
				{
					colorPicker.CurrentColor = null;
					return;
				}
				colorPicker.CurrentColor = new ColorInfo(HclUtil.IntToColor((Int32)colorRef));
			}
		}
	}
}
