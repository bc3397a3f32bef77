namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 셀 열 삭제 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class RemoveColUpdater : HclUpdater
    {
    }
}
