namespace Hcl.Updater.Edit
{
    /// <summary>
    /// '함수 마법사' 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class EditFunctionUpdater : HclUpdater
    {
    }
}
