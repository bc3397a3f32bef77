namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 완성형 한글 입력 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class ToggleEditCompatibleHangulUpdater : HclCheckableUpdater
    {
    }
}
