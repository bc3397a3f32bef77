namespace Hcl.Updater.Edit
{
    /// <summary>
    /// OLE 링크 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class LinkOleDlgUpdater : HclUpdater
    {
    }
}
