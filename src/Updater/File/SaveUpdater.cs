namespace Hcl.Updater.File
{
    /// <summary>
    /// 저장 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SaveUpdater : HclUpdater
    {
    }
}
