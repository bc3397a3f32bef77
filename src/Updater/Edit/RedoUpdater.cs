namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 다시 실행 버튼을 업데이트하는 업데이터. ↷
    /// </summary>
    internal class RedoUpdater : HclUpdater
    {
    }
}
