namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 화면에 보이는 셀만 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SelectVisibleOnlyUpdater : HclUpdater
    {
    }
}
