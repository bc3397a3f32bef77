/*
 * A select-editable updater whose selected index is GetTextDashStyleIndex from the current frame's
 * UI helper. It returns -1 when the frame or the helper is missing.
 */
namespace Hcl.Updater.Shape
{
    internal class TextDashStyleListUpdater : HclSelectEditableUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            HclAppModule.UIHelper helper = null;
            HclFrame current = HclApp.Instance.Current;
            if (current != null)
            {
                helper = current.GetUIHelper();
            }
            if (helper == null)
            {
                return -1;
            }
            return helper.GetTextDashStyleIndex();
        }
    }
}
