namespace Hcl.Updater.File
{
    /// <summary>
    /// 워드 오피스 전용 파일을 업데이트하는 업데이터.
    /// </summary>
    internal class HWordTypeDocumentUpdater : HclUpdater
    {
    }
}
