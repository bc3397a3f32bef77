/*
 * A ShadowEffectUpdater that sets isTextTab, so updates read the text shadow set.
 */
namespace Hcl.Updater.Shape
{
    internal class TextShadowEffectUpdater : ShadowEffectUpdater
    {
        public TextShadowEffectUpdater()
        {
            base.isTextTab = true;
        }
    }
}
