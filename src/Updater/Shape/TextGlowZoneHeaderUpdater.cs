/*
 * A glow zone header updater that sets the inherited isTextTab flag in its constructor.
 */
namespace Hcl.Updater.Shape
{
    internal class TextGlowZoneHeaderUpdater : ShapeGlowZoneHeaderUpdater
    {
        public TextGlowZoneHeaderUpdater()
        {
            base.isTextTab = true;
        }
    }
}
