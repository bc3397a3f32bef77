namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 기호 다이얼로그
	/// </summary>
	internal class InsertSymbolDlgUpdater : HclUpdater
	{
	}
}
