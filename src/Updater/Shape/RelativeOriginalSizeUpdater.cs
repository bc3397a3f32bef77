/*
 * Declares a checkable updater with only inherited check-state behavior.
 */
using HclAppModule;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HncOfficeModule;
using HncParameterSetModule;

namespace Hcl.Updater.Shape
{
    class RelativeOriginalSizeUpdater : HclCheckableUpdater
    {
    }
}
