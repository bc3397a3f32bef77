/*
 * Base class for updaters whose widget images are drawn by the current frame as bitmap handles.
 * Each image carries an OwnerDrawingInfo tag holding its group index and data item. When the image
 * requests its source, or a subclass forces a redraw, one drawing operation is queued on the
 * application dispatcher at GetDispatcherPriority, and it fetches the bitmap and caption from the
 * frame. The image's DispatcherOperation stops a second one from being queued until it completes
 * or aborts.
 */
using System;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Frame.Support;
using Hnc.Office.Util;

namespace Hcl.Updater
{
    abstract class HclOwnerDrawUpdater : HclUpdater
    {
        /// <summary>
        /// Measured in device-independent units when ApplyDPI is set. In that case the sizes are
        /// converted to pixels for the frame, and the unconverted values become the created image's
        /// size.
        /// </summary>
        protected int ImageWidth { get; set; }
        protected int ImageHeight { get; set; }
        protected bool ApplyDPI { get; set; }
        public class OwnerDrawingInfo
        {
            public int GroupIndex 
            { 
                get; 
                private set;
            }

            public Hnc.Controls.Data Data 
            { 
                get; 
                private set;
            }

            public OwnerDrawingInfo(int groupIndex, Hnc.Controls.Data data)
            {
                this.GroupIndex = groupIndex;
                this.Data = data;
            }
        }

        protected override void OnUpdate(Widget widget, int flag)
        {
        }
        
        protected virtual int OnGetActionId()
        {
            return this.ActionId;
        }

        protected virtual System.Windows.Threading.DispatcherPriority GetDispatcherPriority()
        {
            return System.Windows.Threading.DispatcherPriority.Background;
        }
        
        /// <summary>
        /// Decides how HclListOwnerDrawUpdater treats items to redraw: true replaces the image with
        /// a new placeholder, and false redraws the existing one in place.
        /// </summary>
        protected virtual bool IsOwnerDrawItemClear()
        {
            return true;
        }
        
        protected void Image_RequestSource(object sender, System.Windows.RoutedEventArgs e)
        {
            Image img = sender as Image;
            if (img == null 
                || img.Tag == null)
                return;

            // The tag must be an OwnerDrawingInfo; the cast throws for any other type.
            OwnerDrawingInfo info = (OwnerDrawingInfo)img.Tag;
            if (info == null)
                return;

            ReOwnerDrawItem(info);
        }
        
        protected void ReOwnerDrawItem(OwnerDrawingInfo info)
        {
            if (info.Data.Image == null)
                return;
            // A draw is already queued or running for this image, so none is added.
            if (info.Data.Image.DispatcherOperation != null)
                return;

            info.Data.Image.DispatcherOperation = System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (info == null || info.Data == null)
                    return;

                // Only an invalid image is redrawn. A zero bitmap handle leaves the current image
                // in place.
                if (info.Data.Image != null && info.Data.Image.IsValid == false)
                {
                    var hBitmap = OnGetDrawItem(info.GroupIndex, info.Data.DataSourceIndex);
                    if (hBitmap != IntPtr.Zero)
                    {
                        if (this.ApplyDPI)
                        {
                            info.Data.Image = Image.CreateFromHBitmap(HclApp.ControlEngine, hBitmap, ImageWidth, ImageHeight);
                        }
                        else
                        {
                            info.Data.Image = Image.CreateFromHBitmap(HclApp.ControlEngine, hBitmap);
                        }
                    }
                }

                // The caption is fetched on every run, even when no bitmap was drawn; a null
                // caption keeps the existing one.
                string caption = OnGetDrawItemCaption(info.GroupIndex, info.Data.DataSourceIndex);
                if (caption != null)
                    info.Data.Caption = OnGetDrawItemCaption(info.GroupIndex, info.Data.DataSourceIndex);
            }), this.GetDispatcherPriority(), null);

            // Both handlers reset the operation on the image that the data holds when they fire,
            // so a later request can queue a new draw.
            info.Data.Image.DispatcherOperation.Aborted += (obj, args) =>
            {
                Image.ResetDispatcherOperation(info.Data.Image);
            };

            info.Data.Image.DispatcherOperation.Completed += (obj, args) =>
            {
                Image.ResetDispatcherOperation(info.Data.Image);
            };
        }
        
        protected virtual IntPtr OnGetDrawItem(int groupIndex, int itemIndex)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return IntPtr.Zero;

            // With ApplyDPI the frame draws at the pixel size converted from ImageWidth and
            // ImageHeight.
            if (this.ApplyDPI)
                return frame.GetOwnerDrawItem(this.OnGetActionId(),
                                            groupIndex, itemIndex,
                                            (int)CoordinateUtil.DipToPixel(ImageWidth, true),
                                            (int)CoordinateUtil.DipToPixel(ImageHeight, false), true);

            return frame.GetOwnerDrawItem(this.OnGetActionId(),
                                        groupIndex, itemIndex, ImageWidth, ImageHeight, true);
        }
        
        /// <summary>
        /// Returns null when no frame is current, which leaves the caption unchanged.
        /// </summary>
        protected virtual string OnGetDrawItemCaption(int groupIndex, int itemIndex)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            return frame.GetOwnerDrawItemCaption(this.OnGetActionId(), groupIndex, itemIndex);
        }
    }
}
