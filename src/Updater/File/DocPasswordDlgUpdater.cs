namespace Hcl.Updater.File
{
    /// <summary>
    /// 문서 암호 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class DocPasswordDlgUpdater : HclUpdater
    {
    }
}
