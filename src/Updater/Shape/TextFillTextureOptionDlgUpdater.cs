/*
 * An updater that uses HclUpdater's behavior unchanged, with no overrides.
 */
namespace Hcl.Updater.Shape
{
    internal class TextFillTextureOptionDlgUpdater : HclUpdater
    {
    }
}
