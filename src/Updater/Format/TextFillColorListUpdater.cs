/*
 * Binds ColorPickerUpdater to ParameterType.FONT_FILL, so the picker's current color comes from
 * that parameter set.
 */
using HclAppModule;
using Hnc.Controls.Widgets;
using Hnc.Controls;
using Hnc.Office.Util;
using HncParameterSetModule;

namespace Hcl.Updater.Format
{
	class TextFillColorListUpdater : ColorPickerUpdater
	{
		public TextFillColorListUpdater()
			: base(HclAppModule.ParameterType.FONT_FILL)
		{
		}
	}
}
