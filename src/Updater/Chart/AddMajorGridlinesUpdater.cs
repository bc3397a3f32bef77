namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 기본 눈금선 (눈금선)
	/// </summary>
	class AddMajorGridlinesUpdater : HclUpdater
	{
	}
}
