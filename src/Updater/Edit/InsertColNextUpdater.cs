namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 오른쪽에 열 삽입 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class InsertColNextUpdater : HclUpdater
    {
    }
}
