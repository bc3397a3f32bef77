/*
 * Declares a two-thirds-size command updater that adds nothing to HclUpdater.
 */
using HclAppModule;
using Hnc.Controls.Views;

namespace Hcl.Updater.Shape
{
    class ObjectSetTwoThirdSizeUpdater : HclUpdater
    {
    }
}
