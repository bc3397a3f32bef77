using Hnc.Action.Insert.HID;
using Hnc.Action.Insert;

namespace Hcl.Updater.Insert
{
	/// <summary>
	/// Adds no overrides, so every state this button shows comes from HclUpdater.
	/// </summary>
	internal class HyperlinkDlgUpdater : HclUpdater
	{
	}
}
