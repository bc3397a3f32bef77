/*
 * A shadow list updater that sets the inherited isTextTab flag in its constructor.
 */
namespace Hcl.Updater.Shape
{
    internal class TextShadowListUpdater : ShapeShadowListUpdater
    {
        public TextShadowListUpdater()
        {
            base.isTextTab = true;
        }
    }
}
