namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 아래에 행 삽입 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class InsertRowNextUpdater : HclUpdater
    {
    }
}
