/*
 * Declares an updater that keeps HclUpdater's behavior without any overrides.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using static Hnc.Controls.AttrType;

namespace Hcl.Updater.Format
{
	class CancelHideRowUpdater : HclUpdater
	{
	}

}
