/*
 * Selection updater whose OnGetSelectedIndex returns -1 for every id, so no item is reported as
 * selected.
 */
namespace Hcl.Updater.Insert
{
	internal class InsertChartListUpdater : HclSelectEditableUpdater
	{
		#region Updater 재정의
		protected override int OnGetSelectedIndex(string id)
		{
			return -1;
		}
		#endregion
	}
}
