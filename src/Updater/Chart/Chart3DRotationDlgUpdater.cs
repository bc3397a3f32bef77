namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 3차원회전
	/// </summary>
	class Chart3DRotationDlgUpdater : HclUpdater
	{
	}
}
