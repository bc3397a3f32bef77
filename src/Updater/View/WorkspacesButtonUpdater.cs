/*
 * Enables the workspaces button only when a current frame exists and reports action 24096 enabled.
 */
using HclAppModule;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.View
{
	class WorkspacesButtonUpdater : HclUpdater
	{
		protected override bool OnIsEnabled()
		{
			HclFrame curFrame = HclApp.Instance.Current;
			if( curFrame == null )
				return false;
			return curFrame.IsEnabledAction( 24096 );
		}
	}
}
