namespace Hcl.Updater.Edit
{
    /// <summary>
    /// '테두리를 제외한 모두' 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class PasteIgnoreBorderUpdater : HclUpdater
    {
    }
}
