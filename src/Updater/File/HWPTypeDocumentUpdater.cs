namespace Hcl.Updater.File
{
    /// <summary>
    /// HWP 형식 파일을 업데이트하는 업데이터.
    /// </summary>
    internal class HWPTypeDocumentUpdater : HclUpdater
    {
    }
}
