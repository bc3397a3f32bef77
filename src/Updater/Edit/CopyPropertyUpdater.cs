namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 서식 복사 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class CopyPropertyUpdater : HclCheckableUpdater
    {
    }
}
