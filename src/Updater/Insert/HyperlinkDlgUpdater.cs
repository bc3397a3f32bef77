
/*
 * Adds nothing to HclUpdater, so all its behavior is inherited.
 */
namespace Hcl.Updater.Insert
{
	internal class HyperlinkDlgUpdater : HclUpdater
	{
	}
}
