namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 선택하여 붙여넣기 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class PasteSpecialDlgUpdater : HclUpdater
    {
    }
}
