/*
 * Declares four launcher actors. Each returns one body type and answers true to OnIsShowLauncher.
 * Only the new-document actor changes OnRun.
 */
using Hnc.Controls;
using Hnc.Controls.Native;
using Hnc.Controls.Widgets;

using HclAppModule;
using Hcl.Dialog;
using Hcl.Define;
using Hnc.Office.Dlg;

namespace Hcl.Actor.Launcher
{
    internal class LauncherNewDocumentActor : HclLauncherActor
    {
        public override LauncherBodyType GetBodyType()
        {
            return LauncherBodyType.NewDocument;
        }

        protected override bool OnIsShowLauncher()
        {
            return true;
        }

        protected override bool OnRun(RunEventArgs args)
        {
            // An Item command skips the panel: it closes the launcher and creates a normal-mode
            // document directly.
            if (args.CommandType == CommandType.Item)
            {
                HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.Close();
                HclFileManager.Instance.NewDocument(HclDef.FrameMode.HCL_NORMALMODE);
                return true;
            }

            // Any other command type shows the new-document panel through the base class.
            return base.OnRun(args);
        }
    }

    internal class LauncherNetfficeOpenActor : HclLauncherActor
    {
        public override LauncherBodyType GetBodyType()
        {
            return LauncherBodyType.NetfficeOpen;
        }

        protected override bool OnIsShowLauncher()
        {
            return true;
        }
    }

    internal class LauncherNetfficeSaveActor : HclLauncherActor
    {
        public override LauncherBodyType GetBodyType()
        {
            return LauncherBodyType.NetfficeSave;
        }

        protected override bool OnIsShowLauncher()
        {
            return true;
        }
    }

    internal class LauncherContentsDownloadActor : HclLauncherActor
    {
        public override LauncherBodyType GetBodyType()
        {
            return LauncherBodyType.ContentsDownload;
        }

        protected override bool OnIsShowLauncher()
        {
            return true;
        }
    }
}
