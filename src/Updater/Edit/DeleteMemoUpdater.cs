namespace Hcl.Updater.Edit
{
    /// <summary>
    /// '메모만 지우기' 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class DeleteMemoUpdater : HclUpdater
    {
    }
}
