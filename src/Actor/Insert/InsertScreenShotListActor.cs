/*
 * Inserts a screenshot image by saving it as a temporary PNG and running an action with that file
 * path. The image is either the one selected in a List control or one passed in by
 * InsertScreenShotActor. Both routes go through InsertImage, which puts the path in a one-element
 * array under 28672 of a set of type 2153 and deletes the temp file once the action has been
 * executed.
 */
using System.Windows;
using Hcl;
using HncAppModule;
using HncParameterSetModule;
using HncBaseModule;

using Hnc.Controls.Widgets;
using Hnc.Office.Util;

namespace Hcl.Actor.Insert
{
    internal class InsertScreenShotListActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null)
                return false;

            List sender = args.Sender as List;
            if (sender == null)
                return false;

            int index = sender.SelectedIndex;
            if (index == -1)
                return false;

            // The image belongs to the list item and is not disposed here.
            Hnc.Controls.Image image = sender.GetItemAt(index).Image;
            if (image == null)
                return false;

            return InsertImage(image, this.ActionId, this.SetId);
        }

        public static bool InsertImage(Hnc.Controls.Image image, int actionId, uint setId)
        {
            if (image == null)
                return false;
            // A temp file name with a png extension is requested; if the save fails, false is
            // returned before any set is built.
            string filePath = PathUtil.GetTempGuidFileName("png");
            if (!image.SavePng(filePath))
                return false;

            HncParameterSet nextSet = new HncParameterSet(setId);
            HncParameterSet imageSet = new HncParameterSet(2153);
            HncParameterArray arr = new HncParameterArray(1);
            arr.SetString(0, filePath);
            imageSet.SetItemArray(28672, arr);
            imageSet.SetUInt(28675, 6, 0);
            nextSet.SetItemSet(28672, imageSet);
            HclFrame frame = HclApp.Instance.Current;

            if (frame == null)
                return false;

            // The action receives only the file path, so the temp file is removed after
            // ExecuteSetAction returns, not before.
            frame.ExecuteSetAction(actionId, imageSet);

            nextSet.Dispose();
            nextSet = null;
            Hnc.Util.PathUtil.Remove(filePath);
            return true;
        }
    }
}
