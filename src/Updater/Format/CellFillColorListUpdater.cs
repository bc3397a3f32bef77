/*
 * Reuses HclColorPickerUpdater unchanged; its color comes from GetColorRef with ActionId.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hnc.Office.Util;
using HncParameterSetModule;
namespace Hcl.Updater.Format
{
	class CellFillColorListUpdater : HclColorPickerUpdater
	{
	}
}
