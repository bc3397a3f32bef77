/*
 * A color picker updater bound to the TEXT_LINE parameter type through its base constructor.
 */
namespace Hcl.Updater.Shape
{
    internal class TextOutlineGradientStopColorPickerUpdater : ColorPickerUpdater
    {
        public TextOutlineGradientStopColorPickerUpdater() : base(HclAppModule.ParameterType.TEXT_LINE)
        {
        }
    }
}
