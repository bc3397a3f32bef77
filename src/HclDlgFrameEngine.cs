using System.Xml;
using Hnc.Office.Controls;

namespace Hcl
{
    /// <summary>
    /// The frame engine of the frames and the dialogs: an office control engine whose commands are HclCommands.
    /// </summary>
    internal class HclDlgFrameEngine : Hnc.Frame.FrameEngine
    {
        protected void InitHclDlgFrameEngine()
        {
            InitEngine(new OfficeControlEngine());
            ControlEngine.ActorManager.MarkerSetter = new HclDlgMarkerSetter();
        }

        public override Hnc.Frame.FrameEngine Create()
        {
            HclDlgFrameEngine engine = new HclDlgFrameEngine();
            engine.InitHclDlgFrameEngine();
            return engine;
        }

        public override Hnc.Controls.Command CreateCommand(XmlElement node)
        {
            return new HclCommand(node);
        }
    }
}
