namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 셀 행 선택 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SelectRowUpdater : HclUpdater
    {
    }
}
