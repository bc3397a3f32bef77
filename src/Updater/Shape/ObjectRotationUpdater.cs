/*
 * Declares a rotation updater with only inherited number-editing behavior.
 */
using Hnc.Controls.Widgets;

namespace Hcl.Updater.Shape
{
    class ObjectRotationUpdater : HclNumberEditableUpdater
    {
    }
}
