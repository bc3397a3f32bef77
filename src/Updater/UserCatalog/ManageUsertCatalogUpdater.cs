using Talretec.Controls;
using HclAppModule;
using Talretec.Controls.Widgets;

namespace Hcl.Updater.UserCatalog
{
	class ManageUsertCatalogUpdater : HclUpdater
	{
		protected override void OnVisible(Talretec.Controls.Widgets.Widget widget)
		{
			// Keeps this catalog command hidden whenever its visibility is updated.
			widget.Visibility = AttrType.Visibility.Collapsed;
		}
	}
}
