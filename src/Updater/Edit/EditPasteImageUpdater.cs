namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 그림으로 붙이기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class EditPasteImageUpdater : HclUpdater
    {
    }
}
