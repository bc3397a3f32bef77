/*
 * Checkable updater subclass with no members of its own.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HclAppModule;

namespace Hcl.Updater.View
{
    class ToggleCellLineUpdater : HclCheckableUpdater
    {
    }
}
