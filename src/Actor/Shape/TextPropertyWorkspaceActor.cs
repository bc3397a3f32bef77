/*
 * Opens the object property workspace for text art and, each time a workspace item is selected,
 * looks up the shape-property control inside it and switches it to tab index 2.
 */
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hcl;
using Hcl.Actor;

namespace Hcl.Actor.Shape
{
	/// <summary>
	/// 艺术字的格式窗格切换回调函数
	/// </summary>
	class TextPropertyWorkspaceActor : HclActors.HclWorkspaceViewActor
	{
		public TextPropertyWorkspaceActor()
		{
			WorkspaceId = "IDC_ObjectProperty";
		}

		protected override void OnSelectTab(WorkspaceItem workspaceitem)
		{
			Hnc.Controls.Views.View view = workspaceitem.Find("IDC_ShapeProperty", true);
			Tab tab = null;
			// If the found view is missing or not a Tab, the method returns without changing the
			// selection.
			if (view is Tab)
				tab = (view as Tab);
			if (tab == null)
				return;
			tab.SelectedIndex = 2;
		}
	}
}
