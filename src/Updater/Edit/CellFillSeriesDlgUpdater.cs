namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 계열 다이얼로그 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class CellFillSeriesDlgUpdater : HclUpdater
    {
    }
}
