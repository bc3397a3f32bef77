/*
 * Base class for launcher actors. Each subclass names a body type, and OnRun focuses the launcher
 * category matching the sender's command, then shows that body panel. A panel the launcher already
 * holds is reused. Otherwise a panel is created for one of four known types and passed to
 * SetBodyPanel.
 */
using Hnc.Controls;
using Hnc.Controls.Native;

using HclAppModule;
using Hcl.Dialog;
using Hcl.Define;
using Hnc.Office.Dlg;

namespace Hcl.Actor.Launcher
{
    internal abstract class HclLauncherActor : HclActors.HclFrameActor
    {
        public abstract LauncherBodyType GetBodyType();

        protected override bool OnRun(RunEventArgs args)
        {
            LauncherBodyType bodyType = GetBodyType();

            // Without a sender, the category focus is skipped and only the panel changes.
            if (args.Sender != null)
            {
                HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.CategoryFocus(args.Sender.CommandRef.Name);
            }

            if (HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.ContainBodyPanel(bodyType))
            {
                HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.SetBodyPanel(bodyType);
            }
            else
            {
                // A body type outside these four cases creates no panel, so the launcher stays as
                // it was while OnRun still returns true.
                switch (bodyType)
                {
                    case LauncherBodyType.NewDocument:
                        HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.SetBodyPanel(bodyType, new LauncherNewDocument(HclApp.ControlEngine));
                        break;
                    case LauncherBodyType.NetfficeOpen:
                        HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.SetBodyPanel(bodyType, new LauncherNetfficePanel(HclApp.ControlEngine, CommonNetfficePanel.NetfficeType.Open));
                        break;
                    case LauncherBodyType.NetfficeSave:
                        HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.SetBodyPanel(bodyType, new LauncherNetfficePanel(HclApp.ControlEngine, CommonNetfficePanel.NetfficeType.Save));
                        break;
                    case LauncherBodyType.ContentsDownload:
                        HclApp.ControlEngine.FrameSite.CurrentFrame.Launcher.SetBodyPanel(bodyType, new HcellContentsDownloadPanel(HclApp.ControlEngine));
                        break;
                }
            }

            return true;
        }
    }
}
