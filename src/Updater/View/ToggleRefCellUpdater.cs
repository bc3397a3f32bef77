/*
 * Checkable updater subclass with no members of its own.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls;
using HclAppModule;

namespace Hcl.Updater.View
{
    class ToggleRefCellUpdater : HclCheckableUpdater
    {
    }
}
