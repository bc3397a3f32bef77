namespace Hcl.Updater.Chart
{
	/// <summary>
	/// 데이터 레이블 추가 (데이터 레이블)
	/// </summary>
	class AddDataLabelUpdater : HclUpdater
	{
	}
}
