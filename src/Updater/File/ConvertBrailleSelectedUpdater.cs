namespace Hcl.Updater.File
{
    /// <summary>
    /// 선택된 부분만 출력 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class ConvertBrailleSelectedUpdater : HclUpdater
    {
    }
}
