/*
 * Adds nothing to HclCheckableUpdater, so all its behavior is inherited.
 */
namespace Hcl.Updater.Insert
{
	internal class ToggleMemoUpdater : HclCheckableUpdater
	{
	}
}
