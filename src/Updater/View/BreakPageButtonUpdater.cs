/*
 * Enables the page break button only when a current frame exists and reports action 53650 enabled.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HclAppModule;

namespace Hcl.Updater.View
{
    class BreakPageButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame curFrame = HclApp.Instance.Current;
            if (curFrame == null)
                return false;
            return curFrame.IsEnabledAction(53650);
        }
    }
}
