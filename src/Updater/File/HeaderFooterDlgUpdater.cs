namespace Hcl.Updater.File
{
    /// <summary>
    /// 머리글/바닥글 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class HeaderFooterDlgUpdater : HclUpdater
    {
    }
}
