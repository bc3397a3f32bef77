/*
 * Declares PivotFieldListUpdater, which adds nothing to the behaviour inherited from
 * HclActionUpdater.
 */
namespace Hcl.Updater.Data
{
    class PivotFieldListUpdater : HclActionUpdater
    {
    }
}
