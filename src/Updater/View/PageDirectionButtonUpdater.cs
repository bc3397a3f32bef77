/*
 * Enables the page direction button only when a current frame exists and reports action 53290
 * enabled.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls;
using HclAppModule;

namespace Hcl.Updater.View
{
    class PageDirectionButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame curFrame = HclApp.Instance.Current;
            if (curFrame == null)
                return false;
            return curFrame.IsEnabledAction(53290);
        }
    }
}
