/*
 * Status bar widget updater whose context id is always HclStatusbarManager.Id.ViewMode.
 */
using Hcl.Updater.StatusBar;
using HclAppModule;

namespace Hcl.Updater.View
{
    class StatusBarViewModeWidgetUpdater : StatusBarWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.ViewMode;
        }
    }
}
