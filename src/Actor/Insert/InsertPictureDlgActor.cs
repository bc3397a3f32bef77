/*
 * Shows an image open dialog whose title and filter come from the string manager, then runs this
 * actor's ActionId on the current frame with the picked file. The path goes at index 0 of a
 * one-element array stored under 28672 in a set of type 2153, and that set is what
 * ExecuteSetAction receives.
 */
using System;
using Hcl;
using Hcl.FileDialog;
using HncAppModule;
using HncParameterSetModule;
using Hnc.Controls;
using Hnc.Office.Util;
using HncBaseModule;

namespace Hcl.Actor.Insert
{
    internal class InsertPictureDlgActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            HclFrame mainFrame = Hcl.HclApp.Instance.Current;
            // Without a current frame there is no owner window for the dialog, so nothing happens.
            if (mainFrame == null)
            {
                return false;
            }

            HclImageFileOpenDialog dlg = new HclImageFileOpenDialog(ExplorerStyleFileDlg.DIALOG_TYPE.DIALOG_TYPE_OPEN, (IStringSiteCli)HclApp.Framework);
    
            dlg.SetTitle(HclApp.StringManager.GetString("IDS_OpenImageTitle"));

            dlg.SetFilter(ImageFilterUtil.GetLoadedImageFilter(HclApp.StringManager));

            if (dlg.ShowDialog(mainFrame.GetWindowHandle()) == true)
            {
                // Only the first selected path is used.
                String filePath = dlg.GetPathName(0);
                HncParameterSet paramSet = new HncParameterSet(2051);
                HncParameterSet imageSet = new HncParameterSet(2153);
                HncParameterArray arr = new HncParameterArray(1);
                arr.SetString(0, filePath);
                imageSet.SetItemArray(28672, arr);
                paramSet.SetItemSet(28672, imageSet);
                mainFrame.ExecuteSetAction(this.ActionId, imageSet);

                paramSet.Dispose();
            }

            dlg.Dispose();
            dlg = null; 
            // Returns false whether or not an image was inserted.
            return false; 
        }
    }
}
