/*
 * Declares a dialog updater that adds nothing to HclUpdater.
 */
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;

namespace Hcl.Updater.Shape
{
    class ChartTextPropertyDlgUpdater : HclUpdater
    {
    }
}
