/*
 * Reuses TextStyleListUpdater, but reports no selected item by returning -1.
 */
using Hcl.Updater.Shape;

namespace Hcl.Updater.Insert
{
	internal class InsertWordshopListUpdater : TextStyleListUpdater
	{
		protected override int OnGetSelectedIndex(string id)
		{
			return -1;
		}
	}
}
