/*
 * Drives a pivot table workspace panel: a checkbox tree of all source fields and four lists for
 * the row, column, page and data areas, kept in step with the current document's pivot layout
 * manager proxy. When the panel is initialized it gets that proxy, registers itself as a site,
 * finds its widgets by id and wires their handlers. Update reads the selected pivot object and
 * rebuilds the tree and the lists from it. Checking a tree item, unchecking one or pressing the
 * update button sends work to the manager as a Start, optional SetSrcPivotField/SetDstPivotField,
 * End sequence. Visibility changes add or remove the site registration, and Dispose detaches
 * handlers before it releases the widgets and the proxies.
 */
using System;
using System.Collections.Generic;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hnc.Controls;
using Hcl.Native;
using System.Windows;
using HclAppModule;
using Hnc.Frame;

namespace Hcl.Workspace
{
    /// <summary>
    /// The panel passes itself to AddSite as the site interface it implements, and RemoveSite
    /// undoes that registration.
    /// </summary>
    class PivotTableWS : Hnc.Controls.Views.WorkspaceItem, HclAppModule.IHclPivotLayoutSiteCli
    {
        /// <summary>
        /// OnPopupMenu disables the page, data and property menu entries when the clicked list's
        /// fieldIndex equals this value.
        /// </summary>
        public const int DATA_FIELD_INDEX = 0xfffe;
        public const int PTDDSheet = 0;
        public const int PTDDFieldList = 1;
        public const int PTDDEachField = 2;
   
        #region field

        #region enum type
        /// <summary>
        /// The area codes are distinct bits (1, 2, 4, 8) and are cast to int for GetList and
        /// SetDstPivotField. NONE (0) asks GetList for every field in UpdateFieldsList and is the
        /// destination sent when a tree box is unchecked.
        /// </summary>
        public enum FieldArea
        {
            PIVOTFIELD_NONE = 0,
            PIVOTFIELD_ROW = 1,
            PIVOTFIELD_COLUMN = 2,
            PIVOTFIELD_PAGE = 4,
            PIVOTFIELD_DATA = 8
        };
        #endregion

        /// <summary>
        /// Makes the body of Dispose run once; a second call returns at once.
        /// </summary>
        bool disposed = false;               
        /// <summary>
        /// Set when OnPopupMenu opens the context menu and cleared by OnClosedMenu, so
        /// OnSelectListItem does not open a second menu while one is showing.
        /// </summary>
        public bool isOpen = false;

        private Widgets.PivotTree treefields;
        private Widgets.PivotList listRow;
        private Widgets.PivotList listCol;
        private Widgets.PivotList listPage;
        private Widgets.PivotList listData;
        private Check chkDelayedUpdate;
        private Button btnUpdate;
                   
        #endregion

        #region property
        /// <summary>
        /// Becomes true only at the end of OnInitialized, after the widgets and the proxy are in
        /// place.
        /// </summary>
        public bool IsInited { get; set; }
        #endregion

        /// <summary>
        /// Holds the tree items UpdateFieldsList creates, so their Commanding handlers can be
        /// removed on the next rebuild and in UnregisterEvent.
        /// </summary>
        private List<TreeViewItem> treeViewItemsForEventDispose = new List<TreeViewItem>();

        #region constructor
        public PivotTableWS()
            : base(HclApp.ControlEngine)
        {
            // All widget fields stay null until Initialized fires, so code that runs earlier finds
            // no widgets.
            this.Initialized += new EventHandler(OnInitialized);
            this.VisibilityChanged += new EventHandler(OnVisibilityChanged);

            IsInited = false;
        }

        /// <summary>
        /// Runs once the view has loaded its children: registers this panel with the document's
        /// manager proxy, resolves every widget by its layout id and binds each area list to its
        /// area type and to the same proxy.
        /// </summary>
        private void OnInitialized(object sender, EventArgs e)
        {
            // The manager proxy is taken from the document that is current at initialization and
            // is kept until Dispose.
            this.mPivotLayoutMgrProxy = HclApp.Instance.Current.DocProxy.GetPivotLayoutManager();
            this.mPivotLayoutMgrProxy.AddSite(this);
            treefields = this.Find("IDC_PivotFields", true) as Widgets.PivotTree;
            listRow = this.Find("IDC_PivotRowField", true) as Widgets.PivotList;
            listCol = this.Find("IDC_PivotColField", true) as Widgets.PivotList;
            listPage = this.Find("IDC_PivotPageField", true) as Widgets.PivotList;
            listData = this.Find("IDC_PivotDataField", true) as Widgets.PivotList;
            chkDelayedUpdate = this.Find("IDC_DelayedUpdate", true) as Check;
            btnUpdate = this.Find("IDC_Update", true) as Button;
            // These two widgets are used without a null check, so the loaded layout must contain
            // both ids.
            chkDelayedUpdate.Commanding += new EventHandler(OnChangeDelayedUpdate);
            btnUpdate.Commanding += new EventHandler(OnClickUpdate);

            // Each list gets the shared manager proxy, its own area type and this panel. This
            // happens before the Commanding handlers below are attached.
            listRow.InitPivotList(this.mPivotLayoutMgrProxy, PivotListImpl.PivotListType.PL_ROW, this);
            listCol.InitPivotList(this.mPivotLayoutMgrProxy, PivotListImpl.PivotListType.PL_COLUMN, this);
            listPage.InitPivotList(this.mPivotLayoutMgrProxy, PivotListImpl.PivotListType.PL_PAGE, this);
            listData.InitPivotList(this.mPivotLayoutMgrProxy, PivotListImpl.PivotListType.PL_DATA, this);

            if (listRow != null)
            {
                listRow.Commanding += new EventHandler(OnSelectListItem);
            }
            if (listCol != null)
            {
                listCol.Commanding += new EventHandler(OnSelectListItem);
            }
            if (listPage != null)
            {
                listPage.Commanding += new EventHandler(OnSelectListItem);
            }
            if (listData != null)
            {
                listData.Commanding += new EventHandler(OnSelectListItem);
            }
            IsInited = true;
        }
        #endregion

        #region dispose


        /// <summary>
        /// Tears down in order. Handlers go first so no callback reaches a half-released widget.
        /// Then the tracked tree items, then each widget (its items are removed before it is
        /// disposed), then the pivot object proxy. The manager proxy goes last, after RemoveSite.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                UnregisterEvent();

                // This runs after UnregisterEvent, which reads this list to detach the item
                // handlers; clearing it first would leave those handlers attached.
                if (this.treeViewItemsForEventDispose != null)
                {
                    this.treeViewItemsForEventDispose.Clear();
                    this.treeViewItemsForEventDispose = null;
                }

                if (treefields != null)
                {
                    treefields.RemoveAllItem();
                    treefields.Dispose();
                    treefields = null;
                }
                if (listRow != null)
                {
                    listRow.RemoveAllItem();
                    listRow.Dispose();
                    listRow = null;
                }
                if (listCol != null)
                {
                    listCol.RemoveAllItem();
                    listCol.Dispose();
                    listCol = null;
                }
                if (listPage != null)
                {
                    listPage.RemoveAllItem();
                    listPage.Dispose();
                    listPage = null;
                }
                if (listData != null)
                {
                    listData.RemoveAllItem();
                    listData.Dispose();
                    listData = null;
                }
                if (chkDelayedUpdate != null)
                {
                    chkDelayedUpdate.Dispose();
                    chkDelayedUpdate = null;
                }
                if (btnUpdate != null)
                {
                    btnUpdate.Dispose();
                    btnUpdate = null;
                }
                if (mPivotObjProxy != null)
                {
                    mPivotObjProxy.Dispose();
                    mPivotObjProxy = null;
                }
                if (mPivotLayoutMgrProxy != null)
                {
                    mPivotLayoutMgrProxy.RemoveSite();
                    mPivotLayoutMgrProxy.Dispose();
                    mPivotLayoutMgrProxy = null;
                }
            }

            // The base class is disposed whether or not disposing is true; only the managed
            // cleanup above depends on it.
            base.Dispose(disposing);
            disposed = true;
        }

        /// <summary>
        /// Each -= with a new delegate still detaches the handler added earlier, because C#
        /// delegate equality compares the target and the method.
        /// </summary>
        private void UnregisterEvent()
        {
            this.Initialized -= new EventHandler(OnInitialized);
            this.VisibilityChanged -= new EventHandler(OnVisibilityChanged);
            if (chkDelayedUpdate != null)
            {
                chkDelayedUpdate.Commanding -= new EventHandler(OnChangeDelayedUpdate);
            }
            if (btnUpdate != null)
            {
                btnUpdate.Commanding -= new EventHandler(OnClickUpdate);
            }
            if (listRow != null)
            {
                listRow.Commanding -= new EventHandler(OnSelectListItem);
            }
            if (listCol != null)
            {
                listCol.Commanding -= new EventHandler(OnSelectListItem);
            }
            if (listPage != null)
            {
                listPage.Commanding -= new EventHandler(OnSelectListItem);
            }
            if (listData != null)
            {
                listData.Commanding -= new EventHandler(OnSelectListItem);
            }
            // Tree item handlers are removed here too, since those items were subscribed one by
            // one in UpdateFieldsList.
            if (this.treeViewItemsForEventDispose != null)
            {
                foreach (TreeViewItem item in this.treeViewItemsForEventDispose)
                {
                    if (item != null)
                        item.Commanding -= new EventHandler(OnChangeItemState);
                }
            }
        }
        #endregion 

        #region ui 
        #region event handler
        /// <summary>
        /// Any status other than Visible turns delayed update mode off on the selected pivot and
        /// drops the site registration. Becoming visible again registers the panel once more.
        /// </summary>
        private void OnVisibilityChanged(object sender, EventArgs e)
        {
            // Returns early when no document is current or before OnInitialized has set the proxy.
            if (HclApp.Instance.Current == null || mPivotLayoutMgrProxy == null)
            {
                return;
            }
            if ((sender as Hnc.Controls.Views.WorkspaceItem).VisibilityStatus != AttrType.Visibility.Visible)
            {
                HclAppModule.CHclPivotObjProxy selectedPivot = mPivotLayoutMgrProxy.GetSelectedPivotObj();
                if(selectedPivot != null)
                    selectedPivot.GetPivotFieldList().SetDelayedUpdateMode(false);
                mPivotLayoutMgrProxy.RemoveSite();
            }
            else
            {
                mPivotLayoutMgrProxy.AddSite(this);
            }
        }
        #endregion

        #region utility method
        /// <summary>
        /// Flips the manager's workspace flag and refreshes. If the flag is now off, the panel
        /// hides itself. If it is now on, Update makes the panel visible, but only when a pivot is
        /// selected.
        /// </summary>
        public void SetVisibleToggleWorkspace()
        {
            if (mPivotLayoutMgrProxy != null)
            {
                mPivotLayoutMgrProxy.SetWorkSpace(!mPivotLayoutMgrProxy.IsEnableWorkSpace());
                Update();
                if (!mPivotLayoutMgrProxy.IsEnableWorkSpace())
                {
                    this.VisibilityStatus = AttrType.Visibility.Hidden;
                }
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Update sets this to the selected pivot each time, and it is null when none is selected;
        /// every handler that uses it returns or skips on null.
        /// </summary>
        public HclAppModule.CHclPivotObjProxy mPivotObjProxy = null;
        public HclAppModule.CHclPivotLayoutMgrProxy mPivotLayoutMgrProxy = null;
        #region update
        /// <summary>
        /// The base refresh always gets -1, whatever flag was passed in; the pivot data is then
        /// reloaded through Update().
        /// </summary>
        public override void Update(int flag)
        {
            base.Update(-1);
            Update();
        }

        /// <summary>
        /// Re-reads the selected pivot. Only when one exists and the workspace is enabled does it
        /// make the panel visible and rebuild the tree and the four area lists; otherwise the
        /// widgets and the visibility stay as they were.
        /// </summary>
        public void Update()
        {
            if (mPivotLayoutMgrProxy != null)
            {
                mPivotObjProxy = mPivotLayoutMgrProxy.GetSelectedPivotObj();
                if (mPivotObjProxy != null && mPivotLayoutMgrProxy.IsEnableWorkSpace())
                {
                    this.VisibilityStatus = AttrType.Visibility.Visible;
                    UpdateFieldsList(treefields);
                    UpdateAreaField(listPage, FieldArea.PIVOTFIELD_PAGE);
                    UpdateAreaField(listRow, FieldArea.PIVOTFIELD_ROW);
                    UpdateAreaField(listCol, FieldArea.PIVOTFIELD_COLUMN);
                    UpdateAreaField(listData, FieldArea.PIVOTFIELD_DATA);
                    // The checkbox and the update button both follow delayed mode, so the button
                    // is enabled only while delayed updates are on.
                    chkDelayedUpdate.IsChecked = mPivotObjProxy.GetPivotFieldList().IsDelayedUpdateMode();
                    btnUpdate.IsEnabled = mPivotObjProxy.GetPivotFieldList().IsDelayedUpdateMode();
                }
            }
        }
        #endregion
                
        /// <summary>
        /// A click in an area list first clears the selection in the other lists, then opens the
        /// context menu unless one is already open.
        /// </summary>
        private void OnSelectListItem(object sender, EventArgs e)
        {
            if (sender is Widgets.PivotList)
            {
                FixupFocus(sender); 
            }
            if (!isOpen)
            {
                OnPopupMenu(sender);
            }
        }

        /// <summary>
        /// Turning delayed mode on enables the update button. Turning it off disables the button,
        /// and then Update re-reads the layout after the mode change.
        /// </summary>
        private void OnChangeDelayedUpdate(object sender, EventArgs e)
        {
            if (mPivotObjProxy == null)
            {
                return;
            }
            Hnc.Controls.Widgets.Check check = sender as Hnc.Controls.Widgets.Check;
            HclAppModule.CHclPivotFieldListProxy fieldListProxy = mPivotObjProxy.GetPivotFieldList();
            if (check.IsChecked == true)
            {
                btnUpdate.IsEnabled = true;
                fieldListProxy.SetDelayedUpdateMode(true);
            }
            else
            {
                btnUpdate.IsEnabled = false;
                fieldListProxy.SetDelayedUpdateMode(false);
                Update();
            }
        }

        /// <summary>
        /// The button is enabled only in delayed update mode. It runs a Start/End pair with no
        /// source or destination set and passes true to End, while tree-item moves pass false while
        /// delayed mode is on.
        /// </summary>
        private void OnClickUpdate(object sender, EventArgs e)
        {
            if (mPivotObjProxy == null)
            {
                return;
            }
            mPivotLayoutMgrProxy.Start(2);
            mPivotLayoutMgrProxy.End(true);
        }

        /// <summary>
        /// The comparisons are by reference. For example, a click in listRow sets SelectedIndex to
        /// -1 on listPage, listCol and listData, so only one list keeps a selected item.
        /// </summary>
        private void FixupFocus(object curList)
        {
            if (curList != listPage)
            {
                listPage.SelectedIndex = -1;
            }
            if (curList != listRow)
            {
                listRow.SelectedIndex = -1;
            }
            if (curList != listCol)
            {
                listCol.SelectedIndex = -1;
            }
            if (curList != listData)
            {
                listData.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Loads and opens the workspace context menu anchored on the clicked list, then disables
        /// entries that do not apply. The menu is opened before the entries are looked up, so they
        /// are found in the live menu.
        /// </summary>
        private void OnPopupMenu(object list)
        {
            if (list is Widgets.PivotList)
            {
                Hcl.Widgets.PivotList curList = list as Hcl.Widgets.PivotList;
                Hnc.Controls.Views.ContextMenu ctxMenu = Engine.ContextMenuManager.Load("IDC_PivotWorkspace", true);
                Engine.ContextMenuManager.Open(ctxMenu, curList, curList);

                Hnc.Controls.Views.View view = null;

                // The move entry for the list's own area is disabled; for example, a click in the
                // row list disables PivotMoveRow.
                switch (curList.Id)
                {
                    case "IDC_PivotRowField":
                        view = ctxMenu.FindByCommandName("PivotMoveRow", true);
                        break;
                    case "IDC_PivotColField":
                        view = ctxMenu.FindByCommandName("PivotMoveColumn", true);
                        break;
                    case "IDC_PivotPageField":
                        view = ctxMenu.FindByCommandName("PivotMovePage", true);
                        break;
                    case "IDC_PivotDataField":
                        view = ctxMenu.FindByCommandName("PivotMoveData", true);
                        break;
                    default:
                        break;
                }

                if (view != null)
                {
                    view.IsEnabled = false;
                }
                // For this special field index, the page, data and property entries are all
                // disabled, on top of the own-area entry above.
                if (PivotTableWS.DATA_FIELD_INDEX == curList.fieldIndex)
                {
                    view = ctxMenu.FindByCommandName("PivotMovePage", true);
                    if (view != null)
                    {
                        view.IsEnabled = false;
                    }
                    view = ctxMenu.FindByCommandName("PivotMoveData", true);
                    if (view != null)
                    {
                        view.IsEnabled = false;
                    }
                    view = ctxMenu.FindByCommandName("PivotFieldProperty", true);
                    if (view != null)
                    {
                        view.IsEnabled = false;
                    }
                }
                // Field properties are not offered while delayed update mode is on.
                if (mPivotObjProxy != null && mPivotObjProxy.GetPivotFieldList().IsDelayedUpdateMode())
                {
                    view = ctxMenu.FindByCommandName("PivotFieldProperty", true);
                    if (view != null)
                    {
                        view.IsEnabled = false;
                    }
                }
 
                // The Closed handler is attached before the menu opens, so isOpen is always reset
                // when it closes.
                ctxMenu.Closed += new RoutedEventHandler(OnClosedMenu);
                ctxMenu.IsOpen = true;
                this.isOpen = true;
            }
        }

        void OnClosedMenu(object sender, RoutedEventArgs e)
        {
            this.isOpen = false;
        }

        /// <summary>
        /// Rebuilds one area list. It clears the list, asks the field list for that area's parallel
        /// lists of indices, display types and names, then adds one item per index. Each item gets
        /// its name with newlines removed and its field index. Returns false only when the widget
        /// or a proxy is missing; an empty area gives an empty list and true.
        /// </summary>
        public bool UpdateAreaField(Hcl.Widgets.PivotList list, FieldArea area)
        {
            if (list == null || mPivotObjProxy == null || mPivotLayoutMgrProxy == null)
            {
                return false;
            }
            HclAppModule.CHclPivotFieldListProxy fieldListProxy = mPivotObjProxy.GetPivotFieldList();
            list.RemoveAllItem();
            List<int> fieldIndexList = new List<int>();
            List<int> fieldDispTypeList = new List<int>();
            List<String> fieldNameList = new List<String>();

            // The lists are passed by ref, so the call can replace them; that is why
            // fieldIndexList is checked for null after it.
            fieldListProxy.GetList((int)area, ref fieldIndexList, ref fieldDispTypeList, ref fieldNameList);


            if (fieldIndexList != null)
            {
                // Names are read at the same position as indices, which assumes GetList returns
                // lists of equal length.
                for (int i = 0; i < fieldIndexList.Count; ++i)    // list each field
                    list.AddItem(fieldNameList[i].Replace("\n", ""),fieldIndexList[i]);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the field tree. It detaches the handlers of the old items, clears the tracking
        /// list and the tree, then fetches every field (area NONE) and inserts one checkbox item
        /// per name. Returns false when a widget or a proxy is missing, or when the names or
        /// display types come back empty; the tree is then left empty.
        /// </summary>
        public bool UpdateFieldsList(Hnc.Controls.Widgets.TreeView treeView)
        {
            if(treeView == null || mPivotObjProxy == null || mPivotLayoutMgrProxy == null)
            {
                return false;
            }
            foreach (TreeViewItem oldItem in this.treeViewItemsForEventDispose)
            {
                if (oldItem != null)
                    oldItem.Commanding -= new EventHandler(OnChangeItemState);
            }
            this.treeViewItemsForEventDispose.Clear();
            treeView.RemoveAllItem();
            HclAppModule.CHclPivotFieldListProxy fieldListProxy = mPivotObjProxy.GetPivotFieldList();
            List<int> fieldIndexList = new List<int>();
            List<int> fieldDispTypeList = new List<int>();
            List<String> fieldNameList = new List<String>();

            fieldListProxy.GetList((int)FieldArea.PIVOTFIELD_NONE, ref fieldIndexList, ref fieldDispTypeList, ref fieldNameList);
            if (fieldNameList.Count == 0 || fieldDispTypeList.Count == 0)
            {
                return false;
            }

            for (int i = 0; i < fieldNameList.Count; ++i)    // list each field
            {
                Hnc.Controls.Widgets.TreeViewItem item = new Hnc.Controls.Widgets.TreeViewItem(HclApp.ControlEngine);

                item.Caption = fieldNameList[i].Replace("\n", "");
                item.Style = Hnc.Controls.Widgets.TreeViewItemStyle.CheckBox;
                item.Commanding += new EventHandler(OnChangeItemState);

                // Content holds the item's position in the list, not a field index;
                // OnChangeItemState reads it back. For example, the third item stores 2.
                item.Content = i;
                // A nonzero display type shows the field as checked.
                item.IsChecked = (fieldDispTypeList[i] != 0);
                
                treeView.InsertItem(i, item);
                this.treeViewItemsForEventDispose.Add(item);
            }
            return true;
        }

        /// <summary>
        /// Sends the toggled tree field to the manager. Checking it moves the field to the
        /// destination that MatchedFieldInfo gives; unchecking it moves the field to the NONE area.
        /// Either way, End gets true only when delayed update mode is off.
        /// </summary>
        private void OnChangeItemState(object sender, EventArgs e)
        {
            if (sender is Hnc.Controls.Widgets.TreeViewItem)
            {
                Hnc.Controls.Widgets.TreeViewItem item = (Hnc.Controls.Widgets.TreeViewItem)sender;
                if (item.Caption == null)
                {
                    return;
                }
                if (mPivotObjProxy != null)
                {
                    HclAppModule.CHclPivotFieldListProxy fieldListProxy = mPivotObjProxy.GetPivotFieldList();
                    // Unboxes the position stored by UpdateFieldsList; the cast relies on Content
                    // holding an int.
                    int curIndex = ((int)item.Content);

                    if (item.IsChecked==true)
                    {
                        int fieldIndex = 0;
                        // MatchedFieldInfo gets the tree position by ref and can rewrite it. It
                        // also fills fieldIndex, which then takes the destination slot that the
                        // unchecked branch fills with PIVOTFIELD_NONE.
                        mPivotObjProxy.MatchedFieldInfo(ref curIndex, ref fieldIndex);
                        
                        mPivotLayoutMgrProxy.Start(HclApp.DELAYED_OPERATION);

                        mPivotLayoutMgrProxy.SetSrcPivotField(curIndex, curIndex, -1, -1);
                        mPivotLayoutMgrProxy.SetDstPivotField(-1, fieldIndex, -1);


                        // In delayed mode this passes false, and the update button's End(true)
                        // comes later.
                        mPivotLayoutMgrProxy.End(!fieldListProxy.IsDelayedUpdateMode());
                    }
                    else
                    {
                        // The unchecked branch uses the tree position straight as the source,
                        // without calling MatchedFieldInfo.
                        mPivotLayoutMgrProxy.Start(HclApp.DELAYED_OPERATION);
                        mPivotLayoutMgrProxy.SetSrcPivotField(curIndex, curIndex, -1, -1);
                        mPivotLayoutMgrProxy.SetDstPivotField(-1, (int)FieldArea.PIVOTFIELD_NONE, -1);
                        mPivotLayoutMgrProxy.End(!fieldListProxy.IsDelayedUpdateMode());
                    }
                }


            }
        }
    }
}
