namespace Hcl.Updater.Insert
{
	/// <summary>
	/// 수식 편집기 다이얼로그 Updater를 담당한다.
	/// </summary>
	internal class EquationEditorDlgUpdater : HclUpdater
	{
	}
}
