/*
 * A color picker updater bound to the TEXT_LINE parameter type through its base constructor.
 */
namespace Hcl.Updater.Shape
{
    internal class TextOutlineColorListUpdater : ColorPickerUpdater
    {
        public TextOutlineColorListUpdater() : base(HclAppModule.ParameterType.TEXT_LINE)
        {
        }
    }
}
