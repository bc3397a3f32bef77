/*
 * View mode status bar updater subclass that adds no members.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.View
{
    class ViewNormalCellUpdater : StatusBarViewModeWidgetUpdater
    {
    }
}
