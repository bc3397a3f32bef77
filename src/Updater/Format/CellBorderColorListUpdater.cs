/*
 * Copies the app-level cell border color property into a color picker, then mirrors it onto the
 * nearest ColorButton ancestor so the button face matches the picker. A stored value of 0xFFFFFFFF
 * clears the picker's color instead of being converted.
 */
using System;
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hcl.Define;

namespace Hcl.Updater.Format
{
	class CellBorderColorListUpdater : HclUpdater
	{
		protected override void OnUpdate(Widget widget, int flag)
		{
			UInt32 val = 0;
			HclAppModule.HclEngineProxy.GetInstance().GetAppProperty().GetProperty((int)Hcl.HclAppProperty.Key.CellBorderColor, out val);
			ColorPicker colorListCombo = widget as ColorPicker;
			if (colorListCombo == null)
				return;

			if (val == 0xFFFFFFFF)
			{
				colorListCombo.CurrentColor = null;
			}
			else
			{
				System.Windows.Media.Color colorRef = HclUtil.IntToColor((Int32)val);
				colorListCombo.CurrentColor = new Hnc.Controls.Widgets.ColorInfo(colorRef);
			}

			// The upward walk stops at the first ColorButton. When there is none, only the picker
			// is updated.
			ColorButton parent = GetParentColorButton(widget);
			if (parent == null)
				return;

			parent.ColorInfo = colorListCombo.CurrentColor;
		}

		protected virtual ColorButton GetParentColorButton(Widget widget)
		{
			for (Hnc.Controls.Views.View view = widget.Parent; view != null; view = view.Parent)
			{
				if (view is ColorButton)
				{
					return view as ColorButton;
				}
			}

			return null;
		}
	}
}
