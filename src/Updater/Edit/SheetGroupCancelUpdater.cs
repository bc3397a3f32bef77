namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 시트 그룹 해제 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SheetGroupCancelUpdater : HclUpdater
    {
    }
}
