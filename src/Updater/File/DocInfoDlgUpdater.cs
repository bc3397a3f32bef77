namespace Hcl.Updater.File
{
    /// <summary>
    /// 문서정보 대화상자 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class DocInfoDlgUpdater : HclUpdater
    {
    }
}
