namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 전체 취소 버튼을 업데이트하는 업데이터. ↶
    /// </summary>
    internal class UndoUpdater : HclUpdater
    {
    }
}
