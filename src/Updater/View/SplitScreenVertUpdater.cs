/*
 * Action updater subclass adding nothing beyond HclActionUpdater.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.View
{
    class SplitScreenVertUpdater : HclActionUpdater
    {
    }
}
