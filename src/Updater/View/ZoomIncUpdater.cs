/*
 * Zoom status bar updater subclass that adds no members.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.View
{
    class ZoomIncUpdater : StatusBarZoomWidgetUpdater
    {
    }
}
