using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Manager;
using HclAppModule;

namespace Hcl.HclActors
{
    /// <summary>
    /// The actor of a command that shows or hides a side pane (workspace) of the current frame. A pane that is
    /// hidden or not open yet is shown, and its tab is selected; a shown pane is hidden, unless the command only opens
    /// it (OpensOnly), and then its tab is selected.
    /// </summary>
    internal class HclWorkspaceViewActor : HclFrameActor
    {
        public string WorkspaceId { get; protected set; }
        protected bool OpensOnly { get; set; }

        protected override bool OnRun(RunEventArgs args)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null || frame.FrameWindow == null || string.IsNullOrEmpty(WorkspaceId))
                return false;

            WorkspaceManager manager = frame.FrameWindow.WorkspaceManager;
            WorkspaceItem item = manager.Find(WorkspaceId, false) as WorkspaceItem;
            if (!OpensOnly && item != null && item.VisibilityStatus == Hnc.Controls.AttrType.Visibility.Visible)
            {
                manager.Close(WorkspaceId);
                return true;
            }

            item = manager.Open(WorkspaceId);
            if (item == null)
                return false;

            OnSelectTab(item);
            return true;
        }

        protected virtual void OnSelectTab(WorkspaceItem workspaceitem)
        {
        }
    }
}
