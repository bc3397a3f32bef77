/*
 * Declares a text texture list updater with only inherited behavior.
 */
using HclAppModule;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;

namespace Hcl.Updater.Shape
{
    class TextFillTextureListUpdater : FillTextureListUpdater
    {
    }
}
