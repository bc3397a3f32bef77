namespace Hcl.Updater.Edit
{
    /// <summary>
    /// 텍스트 자동 완성 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class InsertACStringUpdater : HclUpdater
    {
    }
}
