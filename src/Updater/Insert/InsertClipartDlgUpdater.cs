namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 클립아트
	/// </summary>
	internal class InsertClipartDlgUpdater : HclUpdater
	{
	}
}
