/*
 * Empty HclUpdater subclass; all behavior is inherited from the base.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.View
{
    class FixSelectedRowUpdater : HclUpdater
    {
    }
}
