namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 전체 언어 규칙 검사 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SheetCheckCodeUpdater : HclUpdater
    {
    }
}
