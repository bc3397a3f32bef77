/*
 * A color picker updater bound to the TEXT_FILL parameter type through its base constructor.
 */
namespace Hcl.Updater.Shape
{
    internal class ShapeTextFillColorListUpdater : ColorPickerUpdater
    {
        public ShapeTextFillColorListUpdater() : base(HclAppModule.ParameterType.TEXT_FILL)
        {
        }
    }
}
