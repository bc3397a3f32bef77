/*
 * Declares an updater with no members of its own beyond what HclUpdater provides.
 */
namespace Hcl.Updater.UserCatalog
{
	class RemoveUsertCatalogItemUpdater : HclUpdater
	{
	}
}
