/*
 * Declares an updater that keeps HclUpdater's behavior without any overrides.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hcl.Define;

namespace Hcl.Updater.Format
{
	class CellHatchNoneUpdater : HclUpdater
	{
	}
}
