/*
 * A workspace item created on the control engine that HclApp exposes.
 */
namespace Hcl.Dlg
{
    public class ObjectPropertyWS : Hnc.Controls.Views.WorkspaceItem { public ObjectPropertyWS() : base(HclApp.ControlEngine) { } }
}
