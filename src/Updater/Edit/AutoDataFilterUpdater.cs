namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 시트 자동 필터 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class AutoDataFilterUpdater : HclCheckableUpdater
    {
    }
}
