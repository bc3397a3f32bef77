/*
 * Sets its widget's visibility to Collapsed each time OnVisible runs, whatever the state.
 */
using Hnc.Controls;
using HclAppModule;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.UserCatalog
{
	class SaveUsertCatalogUpdater : HclUpdater
	{
		protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
		{
			widget.Visibility = AttrType.Visibility.Collapsed;
		}
	}
}
