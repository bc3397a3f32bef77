namespace Hcl.Updater.File
{
    /// <summary>
    /// 다른 용지 크기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class OtherPaperSizeDlgUpdater : HclUpdater
    {
    }
}
