/*
 * Enables the command only when the current frame reports the HclDataUnGroup action as enabled.
 * With no frame, the command is disabled.
 */
namespace Hcl.Updater.Data
{
    class UnGroupDataButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            Hcl.HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }

            return frame.IsEnabledAction((int)HclAppModule.ActionKind.HclDataUnGroup);
        }
    }
}
