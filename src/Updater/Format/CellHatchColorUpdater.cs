/*
 * Passes property id 107u to HclColorButtonUpdater, which reads the button color.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Format
{
	class CellHatchColorUpdater : HclColorButtonUpdater
	{
		public CellHatchColorUpdater()
			: base(107u)
		{

		}
	}
}
