/*
 * Declares ImportExternalDataButtonUpdater, which adds nothing to the behaviour inherited from
 * HclUpdater.
 */
namespace Hcl.Updater.Data
{
    class ImportExternalDataButtonUpdater : HclUpdater
    {
    }
}
