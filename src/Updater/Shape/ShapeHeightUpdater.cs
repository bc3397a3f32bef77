/*
 * A number-editable updater that takes all of its behavior from HclNumberEditableUpdater.
 */
namespace Hcl.Updater.Shape
{
    using HncParameterSetModule;

    internal class ShapeHeightUpdater : HclNumberEditableUpdater
    {
    }
}
