/*
 * Shows the action history as a workspace pane: a list of past commands plus buttons for sorting
 * by time or frequency, reversing the order and clearing. When the pane is initialized, it finds
 * its child widgets by id, wires their Commanding handlers and registers itself as a site with
 * HclActionHistoryProxy. Button and list handlers only forward requests to the proxy. Update
 * receives ActionHistoryUpdateInfo flags and re-syncs the button check states and the list from
 * the proxy. The fields stay null until OnInitialized runs, so handlers and Update depend on it
 * having run first.
 */
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Data = Hnc.Controls.Data;
using MessageBox = Hnc.Controls.MessageBox;
using Mouse = System.Windows.Input.Mouse;
using WorkspaceItem = Hnc.Controls.Views.WorkspaceItem;

namespace Hcl.Workspace
{
    /// <summary>
    /// ActionSiteCli를 구현한 WorkspaceItem입니다.
    /// </summary>
    internal class ActionWS : WorkspaceItem, HclAppModule.IHclActionHistorySiteCli
    {
        #region 정의
        /// <summary>
        /// Update tests these as bit masks against pInfo.flag: BUTTON is bit 2, ADDED is bit 0, ALL
        /// is the top bit and NONE means nothing is left to do.
        /// </summary>
        const uint HNXLACTHIS_UPDATE_NONE = 0;
        const uint HNXLACTHIS_UPDATE_ADDED = 1;
        const uint HNXLACTHIS_UPDATE_DELETED = 2;
        const uint HNXLACTHIS_UPDATE_CHANGE = 3;
        const uint HNXLACTHIS_UPDATE_BUTTON = 4;
        const uint HNXLACTHIS_UPDATE_ALL = 0x80000000;

        /// <summary>
        /// Sort type codes passed to SetSortType and compared with GetSortType in Update.
        /// </summary>
        const int HNXLACTHIS_SORT_TIME = 1;
        const int HNXLACTHIS_SORT_COUNT = 2;
        #endregion

        #region 생성자
        /// <summary>
        ///  ActionWS 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public ActionWS()
            : base(HclApp.ControlEngine)
        {
            updateInfo = new HclAppModule.ActionHistoryUpdateInfo();
            // Child widgets can be found only after the layout is built, so the lookup and wiring
            // wait for the Initialized event.
            Initialized += new System.EventHandler(OnInitialized);
        }
        /// <summary>
        /// Detaches from the proxy and unhooks handlers before disposing the list and buttons; the
        /// disposed flag makes a second call do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                HclAppModule.HclActionHistoryProxy.Instance.RemoveSite(this);
                UnregisterEvent();
                // ManagedObject 해제
                if (updateInfo != null)
                    updateInfo = null;

                if (list != null)
                {
                    list.Dispose();
                    list = null;
                }
                if (sortByTime != null)
                {
                    sortByTime.Dispose();
                    sortByTime = null;
                }
                if (sortByFrequency != null)
                {
                    sortByFrequency.Dispose();
                    sortByFrequency = null;
                }
                if (reverseSort != null)
                {
                    reverseSort.Dispose();
                    reverseSort = null;
                }
                if (clearActionList != null)
                {
                    clearActionList.Dispose();
                    clearActionList = null;
                }
            }

            base.Dispose(disposing);
            disposed = true;
        }

        private void UnregisterEvent()
        {
            // Removing with a new delegate instance works because delegate removal matches on
            // target and method, not on the instance.
            Initialized -= new System.EventHandler(OnInitialized);
            if (list != null)
                list.Commanding -= new System.EventHandler(list_Commanding);
            if (sortByTime != null)
                sortByTime.Commanding -= new System.EventHandler(sortByTime_Commanding);
            if (sortByFrequency != null)
                sortByFrequency.Commanding -= new System.EventHandler(sortByFrequency_Commanding);
            if (reverseSort != null)
                reverseSort.Commanding -= new System.EventHandler(reverseSort_Commanding);
            if (clearActionList != null)
                clearActionList.Commanding -= new System.EventHandler(clearActionList_Commanding);
        }

        /// <summary>
        /// Each id must exist in the loaded layout and have the cast type, because every field is
        /// dereferenced right after the lookup.
        /// </summary>
        void OnInitialized(object sender, System.EventArgs e)
        {
            //파싱 혹은 운영시간에 Command로부터 넘어오는 값들을 바인딩 시켜준다.
            list = Find("IDC_ActionList", true) as List;
            sortByTime = Find("IDC_SortByTime", true) as Button;
            sortByFrequency = Find("IDC_SortByFrequency", true) as Button;
            reverseSort = Find("IDC_ReverseSort", true) as Button;
            clearActionList = Find("IDC_ClearActionList", true) as Button;

            list.SetNoList(HclApp.StringManager.GetString("IDS_NOLIST_WS_ACTION", false));
            list.Commanding += new System.EventHandler(list_Commanding);
            sortByTime.Commanding += new System.EventHandler(sortByTime_Commanding);
            sortByFrequency.Commanding += new System.EventHandler(sortByFrequency_Commanding);
            reverseSort.Commanding += new System.EventHandler(reverseSort_Commanding);
            clearActionList.Commanding += new System.EventHandler(clearActionList_Commanding);

            // Registering last ensures that every field Update touches is already set.
            HclAppModule.HclActionHistoryProxy.Instance.AddSite(this);
        }
        #endregion

        #region event
        void clearActionList_Commanding(object sender, System.EventArgs e)
        {
            string szMsg;
            string szCaption = HclApp.StringManager.GetString("IDS_WS_Action", true);

            // Confirmation is asked only when the list has items; for an empty list an
            // informational message is shown and its result is ignored.
            if (list.ItemsCount > 0)
            {
                szMsg = HclApp.StringManager.GetString("IDS_ACTHIS_DELETE_ALL_QUESTION", true);
                if (Hnc.Controls.MessageBox.Show(Engine, szMsg, szCaption,
                    MessageBox.ButtonStyle.OKCancel, MessageBox.IconStyle.Question, null, null, 0) == MessageBox.Result.Ok)
                {
                    HclAppModule.HclActionHistoryProxy.Instance.RemoveAllActions();
                }
            }
            else
            {
                szMsg = HclApp.StringManager.GetString("IDS_WSINFOMSG_ACTION_DELETE", false);
                Hnc.Controls.MessageBox.Show(Engine, szMsg, szCaption,
                    MessageBox.ButtonStyle.OKCancel, MessageBox.IconStyle.Question, null, null, 0);
            }
        }

        void reverseSort_Commanding(object sender, System.EventArgs e)
        {
            if (list.ItemsCount > 0)
            {
                // Sends the opposite of the button's current check state, with null read as false;
                // the button itself is re-checked from the proxy when a BUTTON update arrives.
                HclAppModule.HclActionHistoryProxy.Instance.SetSortReverse(!reverseSort.IsChecked.GetValueOrDefault());
            }
            else
            {
                string szMsg;
                string szCaption = HclApp.StringManager.GetString("IDS_WS_Action", false);
                szMsg = HclApp.StringManager.GetString("IDS_WSINFOMSG_ACTION_REVERSE", false);

                Hnc.Controls.MessageBox.Show(Engine, szMsg, szCaption,
                    MessageBox.ButtonStyle.OKCancel, MessageBox.IconStyle.Question, null, null, 0);
            }
        }


        /// <summary>
        /// Switches to frequency order only when there are items; with an empty list it shows a
        /// message instead, as the time and reverse handlers do.
        /// </summary>
        void sortByFrequency_Commanding(object sender, System.EventArgs e)
        {
            if (list.ItemsCount > 0)
            {
                HclAppModule.HclActionHistoryProxy.Instance.SetSortType(HNXLACTHIS_SORT_COUNT);
            }
            else
            {
                string szMsg;
                string szCaption = HclApp.StringManager.GetString("IDS_WS_Action", false);
                szMsg = HclApp.StringManager.GetString("IDS_WSINFOMSG_ACTION_COUNT", false);

                Hnc.Controls.MessageBox.Show(Engine, szMsg, szCaption,
                    MessageBox.ButtonStyle.OKCancel, MessageBox.IconStyle.Question, null, null, 0);
            }
        }

        void sortByTime_Commanding(object sender, System.EventArgs e)
        {
            if (list.ItemsCount > 0)
            {
                HclAppModule.HclActionHistoryProxy.Instance.SetSortType(HNXLACTHIS_SORT_TIME);
            }
            else
            {
                string szMsg;
                string szCaption = HclApp.StringManager.GetString("IDS_WS_Action", false);
                szMsg = HclApp.StringManager.GetString("IDS_WSINFOMSG_ACTION_TIME", false);

                Hnc.Controls.MessageBox.Show(Engine, szMsg, szCaption,
                    MessageBox.ButtonStyle.OKCancel, MessageBox.IconStyle.Question, null, null, 0);
            }
        }

        void list_Commanding(object sender, System.EventArgs e)
        {
            // SelectedIndex is negative when nothing is selected; the Tag holds the boxed int
            // action id stored by InsertHistoryItem.
            if (list.SelectedIndex >= 0)
            {
                //실행한다
                int id = (int)list.SelectedItem.Tag;
                HclAppModule.HclActionHistoryProxy.Instance.Execute(id, HclApp.Instance.Current.FrameProxy.GetMarker());
            }
        }

        #endregion




        #region 상속 IHclActionHistorySiteCli
        /// <summary>
        /// Consumes pInfo in place. For example, flag 5 (BUTTON | ADDED) syncs the buttons, drops
        /// to 1, skips the rebuild, inserts pInfo.added and ends at 0. Flag 4 alone drops to 0 and
        /// returns early.
        /// </summary>
        public void Update(HclAppModule.ActionHistoryUpdateInfo pInfo)
        {
            // The reverse button mirrors IsSortReverse; exactly one of the two sort buttons is
            // checked, and any sort type other than time checks frequency.
            if ((pInfo.flag & HNXLACTHIS_UPDATE_BUTTON) != 0)
            {
                if (HclAppModule.HclActionHistoryProxy.Instance.IsSortReverse())
                {
                    reverseSort.IsChecked = true;
                }
                else
                {
                    reverseSort.IsChecked = false;
                }

                if (HclAppModule.HclActionHistoryProxy.Instance.GetSortType() == HNXLACTHIS_SORT_TIME)
                {
                    sortByTime.IsChecked = true;
                    sortByFrequency.IsChecked = false;
                }
                else
                {
                    sortByTime.IsChecked = false;
                    sortByFrequency.IsChecked = true;
                }

                // Clearing the BUTTON bit lets the NONE check below catch a button-only update.
                pInfo.flag &= ~HNXLACTHIS_UPDATE_BUTTON;
            }

            if (pInfo.flag == HNXLACTHIS_UPDATE_NONE)
                return;

            // A full rebuild replaces the ADDED path. EnumActionHistory gives a start position,
            // and each NextActionHistory call returns an id and advances idx by ref until it
            // becomes zero.
            if ((pInfo.flag & HNXLACTHIS_UPDATE_ALL) != 0)
            {
                list.RemoveAll();
                int id;
                System.IntPtr idx = HclAppModule.HclActionHistoryProxy.Instance.EnumActionHistory();
                while (idx != System.IntPtr.Zero)
                {
                    id = HclAppModule.HclActionHistoryProxy.Instance.NextActionHistory(ref idx);
                    InsertHistoryItem(id);
                }
            }
            else
            {
                if ((pInfo.flag & HNXLACTHIS_UPDATE_ADDED) != 0)
                {
                    InsertHistoryItem(pInfo.added);
                }
            }

            // Resetting the flag marks the info as consumed for the caller.
            pInfo.flag = HNXLACTHIS_UPDATE_NONE;
        }

        public System.IntPtr NativeSite
        {
            get;
            set;
        }
        #endregion

        #region private function

        /// <summary>
        /// Builds one list entry from the command's caption and small image, with the id kept in
        /// Tag for list_Commanding.
        /// </summary>
        void InsertHistoryItem(int actionId)
        {
            //names 리스트에 명령어 추가하고
            string caption = "";
            caption = HclCommandManager.GetCommandCaption(actionId);
            int time = 0, count = 0;
            HclAppModule.HclActionHistoryProxy.Instance.GetActionHistoryInfo(actionId, ref time, ref count);
            // The caption gets the time and count values appended, for example "Copy [t:5 c: 2]".
            caption = caption + " [t:" + time + " c: " + count + "]";

            Data dat = new Data(caption, null);
            dat.Image = HclCommandManager.GetCommandSmallImage(actionId);
            dat.Tag = actionId;
            // With reverse checked, each item goes to the top, so inserting A, B, C in turn shows
            // C, B, A; otherwise items are appended in call order.
            if (reverseSort.IsChecked.GetValueOrDefault() == true)
            {
                list.InsertItem(0, dat);
            }
            else
            {
                list.AddItem(dat);
            }
        }
        #endregion

        #region variable
        private HclAppModule.ActionHistoryUpdateInfo updateInfo;
        /// <summary>
        /// The list and buttons stay null until OnInitialized assigns them.
        /// </summary>
        private List list;
        private Button sortByTime;
        private Button sortByFrequency;
        private Button reverseSort;
        private Button clearActionList;
        private bool disposed = false;
        #endregion
    }
}
