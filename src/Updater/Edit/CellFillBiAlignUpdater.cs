namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 양쪽 맞춤 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class CellFillBiAlignUpdater : HclUpdater
    {
    }
}
