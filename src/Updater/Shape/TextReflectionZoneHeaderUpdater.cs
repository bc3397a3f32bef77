/*
 * A reflection zone header updater that sets the inherited isTextTab flag in its constructor.
 */
namespace Hcl.Updater.Shape
{
    internal class TextReflectionZoneHeaderUpdater : ShapeReflectionZoneHeaderUpdater
    {
        public TextReflectionZoneHeaderUpdater()
        {
            base.isTextTab = true;
        }
    }
}
