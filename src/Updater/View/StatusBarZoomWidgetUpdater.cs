/*
 * Status bar widget updater whose context id is always HclStatusbarManager.Id.ZoomSlider.
 */
using Hcl.Updater.StatusBar;
using HclAppModule;

namespace Hcl.Updater.View
{
    class StatusBarZoomWidgetUpdater : StatusBarWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.ZoomSlider;
        }
    }
}
