namespace Hcl.Updater.File
{
    /// <summary>
    /// 인쇄 영역 해제 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class ClearPrintAreaUpdater : HclUpdater
    {
    }
}
