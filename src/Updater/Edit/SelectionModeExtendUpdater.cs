namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 영역 확장 모드 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SelectionModeExtendUpdater : HclUpdater
    {
    }
}
