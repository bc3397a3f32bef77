namespace Hcl.Updater.Edit
{
    ///<summary>
    /// 문서 이동 아이콘을 업데이트하는 업데이터.
    ///</summary>
    internal class WindowAlignIconUpdater : HclUpdater
    {
    }
}
