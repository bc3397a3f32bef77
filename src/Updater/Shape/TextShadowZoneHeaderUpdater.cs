/*
 * A shadow zone header updater that sets the inherited isTextTab flag in its constructor.
 */
namespace Hcl.Updater.Shape
{
    internal class TextShadowZoneHeaderUpdater : ShapeShadowZoneHeaderUpdater
    {
        public TextShadowZoneHeaderUpdater()
        {
            base.isTextTab = true;
        }
    }
}
