/*
 * A GlowEffectUpdater that sets isTextTab, so updates read the text glow set.
 */
namespace Hcl.Updater.Shape
{
    internal class TextGlowEffectUpdater : GlowEffectUpdater
    {
        public TextGlowEffectUpdater()
        {
            base.isTextTab = true;
        }
    }
}
