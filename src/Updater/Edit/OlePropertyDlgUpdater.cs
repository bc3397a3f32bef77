namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 개체 속성 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class OlePropertyDlgUpdater : HclUpdater
    {
    }
}
