namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 입력 데이터 영역 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class SelectDataRangeUpdater : HclUpdater
    {
    }
}
