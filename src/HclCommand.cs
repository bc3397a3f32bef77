using System.Xml;
using HclAppModule;

namespace Hcl
{
    /// <summary>
    /// A command of the command table with the engine action it runs, its parameter set, the dialog it opens and
    /// the update bits that decide when its widgets are updated.
    /// </summary>
    public class HclCommand : Hnc.Controls.Command
    {
        public HclCommand(XmlElement node)
            : base(node)
        {
            ActionId = ParseInt(node.GetAttribute("action"));
            ParameterSetId = (uint)ParseInt(node.GetAttribute("set"));
            UpdateFlag = node.HasAttribute("update") ? ParseInt(node.GetAttribute("update")) : -1;
            DlgName = node.GetAttribute("dlg");
            Caption = node.GetAttribute("caption");
            SmallImage = node.GetAttribute("image");
        }

        public int ActionId { get; set; }
        public uint ParameterSetId { get; private set; }
        public int UpdateFlag { get; private set; }
        public string DlgName { get; private set; }
        public string Caption { get; private set; }
        public string SmallImage { get; private set; }

        /// <summary>
        /// A command without an action is always enabled; otherwise the engine decides for the current marker.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (ActionId == 0)
                    return true;
                HclMarker marker = HclDlgApp.CurrentMarker;
                return marker != null && HclActionManager.GetInstance().IsEnabledAction(marker, ActionId);
            }
        }
    }
}
