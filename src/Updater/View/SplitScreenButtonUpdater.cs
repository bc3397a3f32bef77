/*
 * Enables the split screen button only when a current frame exists and reports action 54292
 * enabled.
 */
using Hnc.Controls.Widgets;
using HclAppModule;

namespace Hcl.Updater.View
{
    class SplitScreenButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame curFrame = HclApp.Instance.Current;
            if (curFrame == null)
                return false;
            return curFrame.IsEnabledAction(54292);
        }
    }
}
