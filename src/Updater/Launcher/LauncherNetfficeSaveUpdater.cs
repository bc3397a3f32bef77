/*
 * Runs only after the base class has enabled the widget, and disables it again while the current
 * frame's launcher reports that a document is still loading.
 */
using Hcl;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Launcher
{
    class LauncherNetfficeSaveUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            bool enabled = true;
            // Launcher 에서 문서 로딩 중 인 경우
            if (HclApp.FrameManager.CurrentFrame.Launcher.IsAppLoading == true)
            {
                enabled = false;
            }

            widget.IsEnabled = enabled;
        }
    }
}
