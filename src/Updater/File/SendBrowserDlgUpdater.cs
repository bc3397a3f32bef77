namespace Hcl.Updater.File
{
    /// <summary>
    /// 브라우저로 보내기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SendBrowserDlgUpdater : HclUpdater
    {
    }
}
