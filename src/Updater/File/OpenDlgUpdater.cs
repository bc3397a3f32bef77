namespace Hcl.Updater.File
{
    /// <summary>
    /// 열기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class OpenDlgUpdater : HclUpdater
    {
    }
}
