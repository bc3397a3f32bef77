namespace Hcl.Updater.File
{
    /// <summary>
    /// 점자 코드로 출력 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class ConvertBrailleCodeUpdater : HclUpdater
    {
    }
}
