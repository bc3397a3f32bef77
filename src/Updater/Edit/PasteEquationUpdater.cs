namespace Hcl.Updater.Edit
{
    /// <summary>
    /// '수식' 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class PasteEquationUpdater : HclUpdater
    {
    }
}
