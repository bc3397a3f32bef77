/*
 * Checkable updater subclass with no members of its own.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.View
{
    class ToggleRowColHeaderUpdater : HclCheckableUpdater
    {
    }
}
