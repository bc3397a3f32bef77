/*
 * Base for color buttons whose color is an app property chosen by the subclass constructor. Each
 * update reads that property as a 32-bit value and sets the converted color on the button.
 */
using System;
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hcl.Define;

namespace Hcl.Updater
{
	abstract class HclColorButtonUpdater : HclUpdater
	{
		private uint propertyId;

		public HclColorButtonUpdater(uint propertyId)
		{
			this.propertyId = propertyId;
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

			ColorButton colorBtn = null;
			if (widget is ColorButton)
			{
				colorBtn = widget as ColorButton;
			}
			if (colorBtn == null)
				return;

			UInt32 colorRef = 0;
			HclApp.Instance.AppProperty.GetProperty(propertyId, out colorRef);
			// No value is treated specially here, so every stored value, including 0, is converted
			// into a color.
			colorBtn.ColorInfo = new ColorInfo(HclUtil.IntToColor((Int32)colorRef));
		}
	}
}
