namespace Hcl.Updater.File
{
    /// <summary>
    /// 다른 이름으로 저장 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SaveAsDlgUpdater : HclUpdater
    {
    }
}
