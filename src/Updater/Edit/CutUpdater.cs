namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 잘라내기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class CutUpdater : HclUpdater
    {
    }
}
