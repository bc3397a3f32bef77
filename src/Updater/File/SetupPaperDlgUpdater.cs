namespace Hcl.Updater.File
{
    /// <summary>
    /// 용지 설정 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SetupPaperDlgUpdater : HclUpdater
    {
    }
}
