/*
 * Adds nothing to HclUpdater; FontDlgUpdater and OtherBordersDlgUpdater derive from it.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class ShowCellFormatDlgUpdater : HclUpdater
	{
	}

}
