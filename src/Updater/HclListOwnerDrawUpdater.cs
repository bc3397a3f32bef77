/*
 * Fills list widgets with owner-drawn items whose bitmaps are produced lazily by
 * HclOwnerDrawUpdater. Subclasses supply the item count, the group index and the selected index
 * for a list id. An empty list is initialized and filled with placeholder images whose
 * RequestSource event starts drawing; this happens both on visibility and on update. On later
 * updates, items the frame marks for reset get either a fresh placeholder or an in-place redraw,
 * depending on IsOwnerDrawItemClear. The selection is then set from the subclass.
 */
using System.Collections;
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Office.Util;

namespace Hcl.Updater
{
    abstract class HclListOwnerDrawUpdater : HclOwnerDrawUpdater
    {
        protected abstract int OnGetItemCount(string id);
        protected abstract int OnGetGroupIndex(string id);
        protected abstract int OnGetSelectedIndex(string id);

        /// <summary>
        /// Each item starts as a null image of ImageWidth by ImageHeight, tagged with its group and
        /// data, so Image_RequestSource can draw it when the image first asks for a source.
        /// </summary>
        protected void SetListItems(ref List list)
        {
            int itemCount = this.OnGetItemCount(list.Id);

            for (int i = 0; i < itemCount; i++)
            {
                Hnc.Controls.Data data = new Hnc.Controls.Data(null, null, null);
                data.Image = Image.CreateNullImage(HclApp.ControlEngine, this.ImageWidth, this.ImageHeight);
                data.Image.Tag = new OwnerDrawingInfo(this.OnGetGroupIndex(list.Id), data);
                data.Image.RequestSource += new System.Windows.RoutedEventHandler(Image_RequestSource);

                list.AddItem(data);
            }
        }

        protected override void OnVisible(Widget widget)
        {
            base.OnVisible(widget);

            if (widget == null)
                return;

            List list = widget as List;
            if (list == null)
                return;

            // OnCheckItemCount runs first, so any change it makes to the list is seen by the empty
            // check below.
            this.OnCheckItemCount(list);

            if (list.ItemsCount == 0)
            {
                this.OnInitList(list);
                this.SetListItems(ref list);
            }
        }

        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
                return;

            List list = widget as List;
            if (list == null)
                return;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            this.OnCheckItemCount(list);

            if (list.ItemsCount == 0)
            {
                this.OnInitList(list);
                this.SetListItems(ref list);
            }
            else
            {
                // Uses two passes: the first collects the indices the frame marks for reset and
                // cancels their pending draws, and the second rebuilds those items.
                int itemIndex = 0;
                ArrayList reOwnerDrawItemIndices = new ArrayList();

                foreach (Hnc.Controls.Data data in list.ItemsSource)
                {
                    if (frame.IsResetOwnerDraw(this.OnGetActionId(),
                        this.OnGetGroupIndex(list.Id), itemIndex,
                        this.ImageWidth, this.ImageHeight) == false)
                    {
                        itemIndex++;
                        continue;
                    }

                    reOwnerDrawItemIndices.Add(itemIndex);
                    itemIndex++;

                    // ReOwnerDrawItem does nothing while an image still holds a
                    // DispatcherOperation, so a pending one is reset here.
                    if (data.Image.DispatcherOperation != null
                        && data.Image.DispatcherOperation.Status == System.Windows.Threading.DispatcherOperationStatus.Pending)
                    {
                        Image.ResetDispatcherOperation(data.Image);
                    }
                }

                foreach (int i in reOwnerDrawItemIndices)
                {
                    Hnc.Controls.Data data = list.ItemsSource.GetAt(i);
                    if (data != null)
                    {
                        // With clearing, a new placeholder replaces the image and drawing waits
                        // for its next source request. Otherwise the existing image is marked
                        // invalid and a redraw is queued at once.
                        if (this.IsOwnerDrawItemClear())
                        {
                            data.Image = Image.CreateNullImage(HclApp.ControlEngine, this.ImageWidth, this.ImageHeight);
                            data.Image.Tag = new OwnerDrawingInfo(this.OnGetGroupIndex(list.Id), data);
                            data.Image.RequestSource += new System.Windows.RoutedEventHandler(Image_RequestSource);
                        }
                        else
                        {
                            data.Image.IsValid = false;
                            data.Image.Tag = new OwnerDrawingInfo(this.OnGetGroupIndex(list.Id), data);
                            this.ReOwnerDrawItem(data.Image.Tag as OwnerDrawingInfo);
                        }
                    }
                }
            }

            // Runs on both paths, including right after an empty list has been filled.
            int selectedIndex = this.OnGetSelectedIndex(list.Id);
            list.SelectedIndex = selectedIndex;
        }
        
        protected virtual void OnCheckItemCount(List list)
        {}
        
        protected virtual void OnInitList(List list)
        {
            // A freshly filled list starts with no selection; OnUpdate then applies the subclass's
            // index.
            list.SelectedIndex = -1;
        }
    }
}
