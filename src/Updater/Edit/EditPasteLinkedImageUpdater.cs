namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 참조된 그림 붙이기 버튼을 업데이트하는 업데이터.
    /// </summary>
    class EditPasteLinkedImageUpdater : HclUpdater
    {
    }
}
