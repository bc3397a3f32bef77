namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 아래로 셀 밀기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class InsertCellsDownUpdater : HclUpdater
    {
    }
}
