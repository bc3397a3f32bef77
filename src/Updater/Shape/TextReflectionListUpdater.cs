/*
 * A select-editable updater whose selected index is GetTextEffectUIIndex for its ActionId. It
 * falls back to -1 when the frame or helper is absent.
 */
namespace Hcl.Updater.Shape
{
    internal class TextReflectionListUpdater : HclSelectEditableUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            HclAppModule.UIHelper helper;
            HclFrame current = HclApp.Instance.Current;
            return ((current == null) ? -1 : (((helper = current.GetUIHelper()) == null) ? -1 : helper.GetTextEffectUIIndex(base.ActionId)));
        }
    }
}
