namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 간체/번체 변환 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class ConvertJianfanDlgUpdater : HclUpdater
    {
    }
}
