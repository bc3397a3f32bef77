namespace Hcl.Updater.Edit
{
    /// <summary>
    /// '모든 시트 선택' 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SelectAllSheetsUpdater : HclUpdater
    {
    }
}
