/*
 * Passes property id 101u to HclColorButtonUpdater, which reads the button color.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class CellFillColorUpdater : HclColorButtonUpdater
	{
		public CellFillColorUpdater()
			: base (101u)
		{

		}
	}
}
