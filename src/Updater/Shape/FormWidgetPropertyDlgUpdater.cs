/*
 * Empty HclUpdater subclass; all its update and enable behavior comes from the base.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls;
using HclAppModule;
using HclEngineWrapper;

namespace Hcl.Updater.Shape
{
    class FormWidgetPropertyDlgUpdater : HclUpdater
    {
    }
}
