namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 위에 행 삽입 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class InsertRowPrevUpdater : HclUpdater
    {
    }
}
