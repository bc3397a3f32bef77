namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 오름차순 정렬 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class AscendingSortUpdater : HclUpdater
    {
    }
}
