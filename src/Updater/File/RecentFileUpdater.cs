namespace Hcl.Updater.File
{
    /// <summary>
    /// 최근 문서 목록을 업데이트하는 업데이터.
    /// </summary>
    internal class RecentFileUpdater : HclUpdater
    {
    }
}
