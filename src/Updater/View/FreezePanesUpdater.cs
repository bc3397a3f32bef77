/*
 * Empty HclUpdater subclass; all behavior is inherited from the base.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hnc.Controls;
using HclAppModule;
using HclEngineWrapper;

namespace Hcl.Updater.View
{
    class FreezePanesUpdater : HclUpdater
    {
    }
}
