/*
 * Actors for picture commands: replacing a picture's image from a file, opening the object
 * property pane on the picture tab, choosing a border line style from a gallery, and the picture
 * compression dialog. ChangePictureDlgActor shows an image open dialog on the current frame. Once
 * a file is confirmed, it passes the file's path to the actor's engine action in a one-element
 * string array. PictureCompressDlgActor only describes how the compression dialog's fields are
 * copied into the parameter set. The two empty HclParamActor subclasses add nothing to their base.
 */
using System.Text;
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HclEngineWrapper;
using HncParameterSetModule;
using HncBaseModule;
using HncOfficeModule;
using Hnc.Office.Util;
using Hnc.Office.Dlg;
using Hnc.Office.Controls;
using Hnc.Office.Controls.Widgets;


using Hcl;

namespace Hcl.Actor.Picture
{
    internal class ChangePictureDlgActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            // A current frame is needed both as the dialog's owner window and to run the action.
            // Without one, no dialog is shown.
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null) return false;

            FileDialog.HclImageFileOpenDialog fileDlg = new FileDialog.HclImageFileOpenDialog(HncBaseModule.ExplorerStyleFileDlg.DIALOG_TYPE.DIALOG_DEFAULT, HclApp.Framework);
            fileDlg.SetTitle(HclApp.StringManager.GetString("IDS_ChangePictureDlg"));
            fileDlg.SetFilter(ImageFilterUtil.GetLoadedImageFilter(HclApp.StringManager));
            if (fileDlg.ShowDialog(frame.GetWindowHandle()) == true)
            {
                // Index 0 is the first selected path. CHANGE_PICTURE_PATH_NAME is filled with
                // SetItemArray, so the path is wrapped in a one-item HncParameterArray.
                string filePath = fileDlg.GetPathName(0);

                HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(SetId);
                HncParameterSetModule.HncParameterArray array = new HncParameterSetModule.HncParameterArray(1);
                array.SetString(0, filePath);
                set.SetItemArray((int)HwpCtrl.CHANGE_PICTURE_PARA.CHANGE_PICTURE_PATH_NAME, array);
                frame.ExecuteSetAction(ActionId, set);
                // The set is created only in the confirmed branch, so it is also disposed there.
                // The dialog is disposed below whether or not it was confirmed.
                set.Dispose();
            }

            fileDlg.Dispose();
            fileDlg = null;
            return false;
        }
    }
    internal class OriginPictureActor : HclParamActor
    {
    }

    class PictureObjectPropertyDlgActor : Hcl.Actor.Shape.ObjectPropertyActors.ObjectPropertyWorkspaceBaseActor
    {
        /// <summary>
        /// Targets the picture tab of the object property pane. Unlike ArtEffectDlgActor, it leaves
        /// the zone and detail tab ids empty and sets the detail index to -1.
        /// </summary>
        public PictureObjectPropertyDlgActor()
        {
            TabIndex = (int)Hwp.HWPDLG_TAB__OBJECT_PROPERTY.__OBJECT_PROPERTY__PICTURE;
            ZoneId = "";
            DetailTabId = "";
            DetailTabIndex = -1;
        }
    }

    class PictureBorderStyleListActor : HclSelectEditableActor
    {
        /// <summary>
        /// Writes the picked item directly into SHAPE_LINE_STYLE. groupIndex plays no part.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(SetId);
            set.SetUInt((int)HwpCtrl.SHAPE_PARA.SHAPE_LINE_STYLE, 9, itemIndex);
            return set;
        }
    }

    class PictureCompressDlgActor : HclDlgActor
    {
        /// <summary>
        /// Registers nine field mappings, each from a dialog item to a parameter set item, with
        /// type code 6 on both sides and the SetParameterSet direction only. The four PRECEDENT
        /// fields map to the four CLIP items, and the four AFTER fields map to the matching AFTER
        /// items, for left, top, right and bottom in turn. The last entry pairs the raw ids 8 and
        /// 40969 in the same way.
        /// </summary>
        protected override IParameterSetConverter OnCreateParameterSetConverter()
        {
            ParameterSetConverter converter = new ParameterSetConverter(0, SetId);
            converter.Add((int)Hwp.HWPDLG.COMPRESS_PICTURE__LEFT_PRECEDENT, 6, (int)HwpCtrl.HCPICTURE_PARAMETERSET.HCPICTURE_COMPRESS_LEFT_CLIP, 6, false,
                Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.SetParameterSet);
            converter.Add((int)Hwp.HWPDLG.COMPRESS_PICTURE__TOP_PRECEDENT, 6, (int)HwpCtrl.HCPICTURE_PARAMETERSET.HCPICTURE_COMPRESS_TOP_CLIP, 6, false,
                Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.SetParameterSet);
            converter.Add((int)Hwp.HWPDLG.COMPRESS_PICTURE__RIGHT_PRECEDENT, 6, (int)HwpCtrl.HCPICTURE_PARAMETERSET.HCPICTURE_COMPRESS_RIGHT_CLIP, 6, false,
                Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.SetParameterSet);
            converter.Add((int)Hwp.HWPDLG.COMPRESS_PICTURE__BOTTOM_PRECEDENT, 6, (int)HwpCtrl.HCPICTURE_PARAMETERSET.HCPICTURE_COMPRESS_BOTTOM_CLIP, 6, false,
                Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.SetParameterSet);
            converter.Add((int)Hwp.HWPDLG.COMPRESS_PICTURE__LEFT_AFTER, 6, (int)HwpCtrl.HCPICTURE_PARAMETERSET.HCPICTURE_COMPRESS_LEFT_AFTER, 6, false,
                Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.SetParameterSet);
            converter.Add((int)Hwp.HWPDLG.COMPRESS_PICTURE__TOP_AFTER, 6, (int)HwpCtrl.HCPICTURE_PARAMETERSET.HCPICTURE_COMPRESS_TOP_AFTER, 6, false,
                Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.SetParameterSet);
            converter.Add((int)Hwp.HWPDLG.COMPRESS_PICTURE__RIGHT_AFTER, 6, (int)HwpCtrl.HCPICTURE_PARAMETERSET.HCPICTURE_COMPRESS_RIGHT_AFTER, 6, false,
                Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.SetParameterSet);
            converter.Add((int)Hwp.HWPDLG.COMPRESS_PICTURE__BOTTOM_AFTER, 6, (int)HwpCtrl.HCPICTURE_PARAMETERSET.HCPICTURE_COMPRESS_BOTTOM_AFTER, 6, false,
                Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.SetParameterSet);
            converter.Add(8, 6, 40969, 6, false,
                Hnc.Office.Dlg.ParameterSetConverter.ConvertDir.SetParameterSet);

            return converter;
        }
    }

    class PictureBorderStyleNoneActor : HclParamActor
    {
    }
}
