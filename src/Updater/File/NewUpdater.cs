namespace Hcl.Updater.File
{
    /// <summary>
    /// 새로 만들기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class NewUpdater : HclUpdater
    {
    }
}
