namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 내림차순 정렬 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class DescendingSortUpdater : HclUpdater
    {
    }
}
