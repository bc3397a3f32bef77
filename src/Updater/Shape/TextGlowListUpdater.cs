/*
 * A glow list updater whose selected index is GetTextEffectUIIndex for this updater's ActionId. It
 * returns -1 when the frame or helper is missing.
 */
namespace Hcl.Updater.Shape
{
    internal class TextGlowListUpdater : ShapeGlowListUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            HclAppModule.UIHelper helper;
            HclFrame current = HclApp.Instance.Current;
            return ((current == null) ? -1 : (((helper = current.GetUIHelper()) == null) ? -1 : helper.GetTextEffectUIIndex(base.ActionId)));
        }
    }
}
