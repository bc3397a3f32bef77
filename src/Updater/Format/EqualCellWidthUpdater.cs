/*
 * Declares an updater that keeps HclUpdater's behavior without any overrides.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class EqualCellWidthUpdater : HclUpdater
	{
	}
}
