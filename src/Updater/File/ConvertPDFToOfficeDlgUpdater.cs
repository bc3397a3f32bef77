namespace Hcl.Updater.File
{
    /// <summary>
    /// PDF 파일을 변환 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class ConvertPDFToOfficeDlgUpdater : HclUpdater
    {
    }
}
