namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 시트 옮기기/복사 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class MoveCopySheetDlgUpdater : HclUpdater
    {
    }
}
