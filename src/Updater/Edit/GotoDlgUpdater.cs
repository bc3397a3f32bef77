namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 이동 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class GotoDlgUpdater : HclUpdater
    {
    }
}
