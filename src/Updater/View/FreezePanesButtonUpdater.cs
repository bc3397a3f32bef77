/*
 * Enables the freeze panes button only when a current frame exists and reports action 54289
 * enabled.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HclAppModule;

namespace Hcl.Updater.View
{
    class FreezePanesButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame curFrame = HclApp.Instance.Current;
            if (curFrame == null)
                return false;
            return curFrame.IsEnabledAction(54289);
        }
    }
}
