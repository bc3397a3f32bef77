namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 클립보드 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class ShowClipBoardWSUpdater : HclUpdater
    {
    }
}
