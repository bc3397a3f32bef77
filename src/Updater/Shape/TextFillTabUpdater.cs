/*
 * A FillTabUpdater variant whose page index comes from GetTextBrushType(false). It returns -1 when
 * there is no frame or UI helper, which clears the tab selection.
 */
namespace Hcl.Updater.Shape
{
    internal class TextFillTabUpdater : FillTabUpdater
    {
        protected override int GetBrushType()
        {
            HclAppModule.UIHelper helper;
            HclFrame current = HclApp.Instance.Current;
            return ((current == null) ? -1 : (((helper = current.GetUIHelper()) == null) ? -1 : helper.GetTextBrushType(false)));
        }
    }
}
