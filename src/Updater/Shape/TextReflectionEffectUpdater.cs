/*
 * A ReflectionEffectUpdater that sets isTextTab, so updates read the text reflection set.
 */
namespace Hcl.Updater.Shape
{
    internal class TextReflectionEffectUpdater : ReflectionEffectUpdater
    {
        public TextReflectionEffectUpdater()
        {
            base.isTextTab = true;
        }
    }
}
