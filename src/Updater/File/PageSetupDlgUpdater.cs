namespace Hcl.Updater.File
{
    /// <summary>
    /// 페이지 설정 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class PageSetupDlgUpdater : HclUpdater
    {
    }
}
