namespace Hcl.Updater.File
{
    /// <summary>
    /// 파일을 첨부해서 보내기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SendMailFileDlgUpdater : HclUpdater
    {
    }
}
