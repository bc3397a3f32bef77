/*
 * An updater that uses ShapeEffectNoneUpdater's behavior unchanged, with no overrides.
 */
namespace Hcl.Updater.Shape
{
    internal class TextReflectionNoneUpdater : ShapeEffectNoneUpdater
    {
    }
}
