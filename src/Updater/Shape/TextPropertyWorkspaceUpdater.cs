/*
 * Enables the widget only when a current frame and UI helper exist, and then only if
 * GetSelectedChartForm is negative or IsChartTextEnable returns true.
 */
namespace Hcl.Updater.Shape
{
    internal class TextPropertyWorkspaceUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclAppModule.UIHelper helper;
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return false;
            }
            if ((helper = current.GetUIHelper()) == null)
            {
                return false;
            }
            return ((helper.GetSelectedChartForm() < 0) || helper.IsChartTextEnable());
        }
    }
}
