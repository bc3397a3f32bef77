namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 보조 눈금선 (눈금선)
	/// </summary>
	class AddMinorGridlinesUpdater : HclUpdater
	{
	}
}
