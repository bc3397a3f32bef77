namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 오른쪽으로 채우기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class CellFillRightUpdater : HclUpdater
    {
    }
}
