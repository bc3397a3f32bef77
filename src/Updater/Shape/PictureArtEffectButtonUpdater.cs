/*
 * Art effect button updater, enabled only if the base check passes and the current frame reports
 * action 45635 enabled.
 */
using Hnc.Controls;
using Hnc.Controls.Panels;
using Hnc.Controls.Widgets;
using HclAppModule;
using HclEngineWrapper;
using Hnc.Controls.Views;

namespace Hcl.Updater.Shape
{
    class PictureArtEffectButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            // The base check runs first, so it can disable the button before any frame is
            // consulted.
            if (!base.OnIsEnabled())
                return false;

            HclFrame curFrame = HclApp.Instance.Current;
            if (curFrame == null)
                return false;

            return curFrame.IsEnabledAction(45635);
        }
    }
}
