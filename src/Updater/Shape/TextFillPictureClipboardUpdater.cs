/*
 * An updater that uses InsertPictureClipboardUpdater's behavior unchanged, with no overrides.
 */
namespace Hcl.Updater.Shape
{
    internal class TextFillPictureClipboardUpdater : InsertPictureClipboardUpdater
    {
    }
}
