/*
 * Maps a workspace identifier to the workspace item that hosts it. Four known identifiers get
 * their own workspace classes, and the communicator is built with the application control engine.
 * Any other identifier gets a plain WorkspaceItem on that engine, so Create always returns a new,
 * non-null item.
 */
using Hnc.Controls.Views;
using Hnc.Office.Dlg;

using HclDlg = Hcl.Dlg;


namespace Hcl.Controls
{
    public class HclWorkspaceItemFactory : Hnc.Frame.Loader.IWorkspaceItemFactory
    {
        public WorkspaceItem Create(string id)
        {
            WorkspaceItem item = null;
            switch (id)
            {
                case "IDC_ObjectProperty":
                    item = new HclDlg.ObjectPropertyWS();
                    break;
                case "IDC_Communicator":
                    item = new CommunicatorWS(HclApp.ControlEngine);
                    break;
                case "IDC_WS_Action":
                    item = new Hcl.Workspace.ActionWS();
                    break;
                case "IDC_PivotWorkspace":
                    item = new Hcl.Workspace.PivotTableWS();
                    break;
                default:
                    item = new WorkspaceItem(HclApp.ControlEngine);
                    break;
            }
            return item;
        }
    }
}
