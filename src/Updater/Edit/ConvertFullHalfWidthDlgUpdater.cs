namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 전각/반각 문자 변환 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class ConvertFullHalfWidthDlgUpdater : HclUpdater
    {
    }
}
