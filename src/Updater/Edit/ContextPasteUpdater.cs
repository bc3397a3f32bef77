namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 컨텍스트 메뉴의 붙이기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class ContextPasteUpdater : HclUpdater
    {
    }
}
