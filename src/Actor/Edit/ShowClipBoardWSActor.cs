/*
 * Sets the workspace id to IDC_ClipboardWorkspace; all other behaviour comes from
 * HclWorkspaceViewActor.
 */
using Hcl.Actor;
using System.Windows;

namespace Hcl.Actor.Edit
{
    class ShowClipBoardWSActor : HclActors.HclWorkspaceViewActor
    {
        public ShowClipBoardWSActor() : base()
        {
            this.WorkspaceId = "IDC_ClipboardWorkspace";
        }
    }
}
