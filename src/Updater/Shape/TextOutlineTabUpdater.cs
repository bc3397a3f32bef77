/*
 * A LineTabUpdater variant whose page index comes from GetTextBrushType(true). It returns -1 when
 * the frame or UI helper is missing, which clears the tab selection.
 */
namespace Hcl.Updater.Shape
{
    internal class TextOutlineTabUpdater : LineTabUpdater
    {
        protected override int GetPenBrushType()
        {
            HclAppModule.UIHelper helper;
            HclFrame current = HclApp.Instance.Current;
            return ((current == null) ? -1 : (((helper = current.GetUIHelper()) == null) ? -1 : helper.GetTextBrushType(true)));
        }
    }
}
