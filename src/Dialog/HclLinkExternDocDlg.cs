/*
 * Shows the linked source documents held in the dialog's parameter set and lets the user act on
 * the selected entries through five buttons. On init the list is filled from the path array in
 * item 16386: each row shows the file name and a placeholder state. Selecting a row shows that
 * document's folder in the position edit. Most button handlers write the selected row indexes into
 * item 16388 and raise a public event so that outside code does the work. The rows are then
 * rebuilt, replaced from the state strings in item 16389, or removed. Button enabling depends on
 * the row count and on the int item 16385.
 */
using System;
using System.Windows;
using SWF = System.Windows.Forms;
using SWM = System.Windows.Media;

using HC = Hnc.Controls;
using HM = Hnc.Controls.Manager;
using HA = Hnc.Controls.AttrType;
using UW = Hnc.Controls.Widgets;
using HD = Hcl.Define.HclDef;
using HNC = HncParameterSetModule;

using System.Collections.Generic;
using System.IO;

namespace Hcl.Dialog
{
    /// <summary>
    /// HncLinkCellSourceDlg的事件参数类
    /// </summary>
    public class LinkExternArgs : RoutedEventArgs
    {
        /// <summary>
        /// 状态 预处理是否成功
        /// </summary>
        public bool isOK { get; set; }
    }

    /// <summary>
    /// 结束对话框
    /// 【编辑链接】对话框
    /// </summary>
	class LinkExternDocDlg : HclParameterSetDlg
	{
		#region 枚举

        /// <summary>
        /// 设置编号
        /// </summary>
        public enum SetId
        {
            /// <summary>
            /// 主设置
            /// </summary>
            Main,
        }

        /// <summary>
		/// 控件标识
		/// </summary>
		public enum ItemId
		{
            /// <summary>
            /// 无意义的序数
            /// </summary>
            None = -1,
		}
		#endregion

        #region 变量

        /// <summary>
        /// Each row holds the file name in column 0 and a state string in column 1. Row i is read
        /// against entry i of arrays 16386 and 16389.
        /// </summary>
        UW.ListView supBookListView = null;
        UW.Button openSource, changeSource, breakLink, checkState, updateValue;
        UW.Edit position;
        /// <summary>
        /// These are raised with this dialog as sender. Every one except ExecuteCheckState is
        /// preceded by writing the selection to item 16388. The args are null except for
        /// ExecuteBreakLink, which gets a LinkExternArgs.
        /// </summary>
        public event RoutedEventHandler ExecuteOpenSource;
        public event RoutedEventHandler ExecuteChangeSource;
        public event RoutedEventHandler ExecuteBreakLink;
        public event RoutedEventHandler ExecuteCheckState;
        public event RoutedEventHandler ExecuteUpdateValue;
        /// <summary>
        /// Starts true and becomes false only when item 16385 exists and holds zero. It gates the
        /// change, break and update buttons.
        /// </summary>
        bool isEditable = true;
        #endregion

        #region 构造函数和析构函数

        /// <summary>
        /// hcell_supbook_link_edit_dlg.xml
        /// </summary>
		public LinkExternDocDlg(HC::Engine engine)
            : base(engine, "hcell_supbook_link_edit_dlg.xml")
		{
		}

        private bool disposed = false;
        /// <summary>
        /// The disposed flag makes a second call return at once. Handlers are detached first, while
        /// the control fields are still set, because UnregisterEvent skips any field that is
        /// already null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                UnregisterEvent();

                if (this.supBookListView != null)
                {
                    this.supBookListView.Clear();//清空
                    this.supBookListView.Dispose();
                    this.supBookListView = null;
                }
                if (this.openSource != null)
                {
                    this.openSource.Dispose();
                    this.openSource = null;
                }
                if (this.changeSource != null)
                {
                    this.changeSource.Dispose();
                    this.changeSource = null;
                }
                if (this.breakLink != null)
                {
                    this.breakLink.Dispose();
                    this.breakLink = null;
                }
                if (this.checkState != null)
                {
                    this.checkState.Dispose();
                    this.checkState = null;
                }
                if (this.updateValue != null)
                {
                    this.updateValue.Dispose();
                    this.updateValue = null;
                }
                if (this.position != null)
                {
                    this.position.Dispose();
                    this.position = null;
                }
                ExecuteOpenSource.Dispose();
                ExecuteChangeSource.Dispose();
                ExecuteBreakLink.Dispose();
                ExecuteCheckState.Dispose();
                ExecuteUpdateValue.Dispose();
            }
            
            base.Dispose(disposing);
    
            this.disposed = true;
        }
        /// <summary>
        /// Each -= builds a new delegate for the same method on this instance. Removal still works
        /// because delegate equality compares target and method.
        /// </summary>
        void UnregisterEvent()
        {
            if (this.supBookListView != null)
                this.supBookListView.Commanding -= new EventHandler(supBookListView_Commanding);

            if (this.openSource != null)
                this.openSource.Commanding -= new EventHandler(open_Commanding);
            if (this.changeSource != null)
                this.changeSource.Commanding -= new EventHandler(changeSource_Commanding);
            if (this.breakLink != null)
                this.breakLink.Commanding -= new EventHandler(breakLink_Commanding);
            if (this.checkState != null)
                this.checkState.Commanding -= new EventHandler(checkState_Commanding);
            if (this.updateValue != null)
                this.updateValue.Commanding -= new EventHandler(updateValue_Commanding);
        }

        /// <summary>
        /// The base runs first so that Find and base.Set are ready. A button missing from the
        /// layout stays null and is not wired, and EnabledButtonGroup then leaves every button as
        /// it is.
        /// </summary>
        protected override void OnInitDialog()
        {
            base.OnInitDialog();
            #region 初始化按钮组

            this.openSource = this.Find("IDC_OpenSource", true) as UW.Button;
            if (this.openSource != null)
                this.openSource.Commanding += new EventHandler(open_Commanding);

            this.changeSource = this.Find("IDC_ChangeSource", true) as UW.Button;
            if (this.changeSource != null)
                this.changeSource.Commanding += new EventHandler(changeSource_Commanding);

            this.breakLink = this.Find("IDC_BreakLink", true) as UW.Button;
            if (this.breakLink != null)
                this.breakLink.Commanding += new EventHandler(breakLink_Commanding);

            this.checkState = this.Find("IDC_CheckState", true) as UW.Button;
            if (this.checkState != null)
                this.checkState.Commanding += new EventHandler(checkState_Commanding);

            this.updateValue = this.Find("IDC_UpdateValue", true) as UW.Button;
            if (this.updateValue != null)
                this.updateValue.Commanding += new EventHandler(updateValue_Commanding);

            // If the item is absent, editing stays allowed. For example, 0 gives false, while 1 or
            // -1 gives true.
            if (base.Set.ItemExist(16385))
            {
                isEditable = base.Set.GetInt(16385) != 0 ? true : false;
            }

            #endregion

            // The list is looked up after the buttons so that the EnabledButtonGroup call inside
            // UpdateSupBookListView sees them. Commanding is attached only after the first fill,
            // so nothing the fill raises can reach UpdatePositionEdit while position is still
            // null.
            this.supBookListView = this.Find("IDC_SubBookListView", true) as UW.ListView;
            if(this.supBookListView != null)
            {
                UpdateSupBookListView();
                this.supBookListView.Commanding += new EventHandler(supBookListView_Commanding);
            }

            this.position = this.Find("IDC_Position", true) as UW.Edit;
            if (this.position != null)
            {
                UpdatePositionEdit();
            }
        }
        /// <summary>
        /// Any Commanding from the list, not only a selection change, re-reads the folder of the
        /// selected row.
        /// </summary>
        void supBookListView_Commanding(object sender, EventArgs e)
        {
            UpdatePositionEdit();
        }

        /// <summary>
        /// Selected rows are packed as entry i with key 5 under item 16388. For example, rows 2 and
        /// 4 give (0,5)=2 and (1,5)=4. OnOK runs before the event is raised, so the dialog's OK
        /// handling has finished when handlers run.
        /// </summary>
        void open_Commanding(object sender, EventArgs e)
        {
            // 设置选中项
            IList<int> list = supBookListView.SelectedIndexes;
            HNC.HncParameterArray array = new HNC.HncParameterArray();
            for (int i = 0; i < list.Count; i++)
            {
                array.SetInt(i, 5, list[i]);
            }

            base.Set.SetItemArray(16388, array);

            base.OnOK();
            OnExecuteOpenSource();
        }
        /// <summary>
        /// The handler is copied to a local before the null test, so a handler removed between the
        /// test and the call cannot cause a null invocation.
        /// </summary>
        private void OnExecuteOpenSource()
        {
            RoutedEventHandler eh = ExecuteOpenSource;
            if (eh != null)
                eh(this, null);
        }

        /// <summary>
        /// Unlike open, the dialog stays up. After the event the list is rebuilt from item 16386,
        /// so paths changed by handlers appear. Every state column is reset to the placeholder text
        /// and the first row is selected.
        /// </summary>
        void changeSource_Commanding(object sender, EventArgs e)
        {
            // 设置选中项
            IList<int> list = supBookListView.SelectedIndexes;
            HNC.HncParameterArray array = new HNC.HncParameterArray();
            for (int i = 0; i < list.Count; i++)
            {
                array.SetInt(i, 5, list[i]);
            }

            base.Set.SetItemArray(16388, array);

            OnExecuteChangeSource();
            UpdateSupBookListView();
        }
        private void OnExecuteChangeSource()
        {
            RoutedEventHandler eh = ExecuteChangeSource;
            if (eh != null)
                eh(this, null);
        }

        /// <summary>
        /// Enabling is re-evaluated after the removal, so removing the last row disables all five
        /// buttons.
        /// </summary>
        void breakLink_Commanding(object sender, EventArgs e)
        {
            // 设置选中项
            IList<int> list = supBookListView.SelectedIndexes;
            HNC.HncParameterArray array = new HNC.HncParameterArray();
            for (int i = 0; i < list.Count; i++)
            {
                array.SetInt(i, 5, list[i]);
            }

            base.Set.SetItemArray(16388, array);

            BreakLink();
            EnabledButtonGroup();
        }
        /// <summary>
        /// 执行解除链接命令
        /// </summary>
        void BreakLink()
        {
            // isOK starts false. With no handler, or a handler that leaves it false, the list is
            // left untouched.
            RoutedEventHandler eh = ExecuteBreakLink;
            // The selection is captured before the event, so the rows removed are the ones that
            // were selected when the command started.
            IList<int> list = supBookListView.SelectedIndexes;
            LinkExternArgs exArg = new LinkExternArgs();
            exArg.isOK = false;
            if (eh != null)
                eh(this, exArg);

            if(exArg.isOK)
            {
                // 解除链接 成功后 呼叫列表刷新
                if (this.supBookListView != null)
                {
                    // The captured indexes are walked backwards. When they are ascending, removing
                    // the larger first keeps the smaller ones valid: for [1,3], row 3 goes, then
                    // row 1.
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        this.supBookListView.RemoveRow(list[i]);
                    }
                    // With rows left, the first is selected. Otherwise the text is cleared here,
                    // because UpdatePositionEdit returns early with no selection and would leave
                    // the old folder shown.
                    if (this.supBookListView.RowCount > 0)
                    {
                        this.supBookListView.SelectedIndex = 0;
                    }
                    else  // 清空显示位置
                    {
                        if (this.position != null && !string.IsNullOrEmpty(this.position.Text))
                        {
                            this.position.Text = String.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This command does not write item 16388. It rebuilds the whole list from names in item
        /// 16386 and states in item 16389 at the same index, so 16389 needs at least as many
        /// entries as 16386.
        /// </summary>
        void checkState_Commanding(object sender, EventArgs e)
        {
            OnExecuteCheckState();
            // 列表刷新
            if (this.supBookListView != null)
            {
                this.supBookListView.Clear();
                HNC.HncParameterArray exArray = base.Set.GetItemArray(16389);
                HNC.HncParameterArray array = base.Set.GetItemArray(16386);
                           
                // 取得列表的文档名及文档信息
                string fileName = string.Empty;
                string file = string.Empty;
                for (int i = 0; i < array.GetCount(); i++)
                {
                    file = array.GetString(i);
                    // Only the last path segment is kept. For example, C:\a\b.cell shows as
                    // b.cell.
                    fileName = Path.GetFileName(file);

                    this.supBookListView.AddRow(new object[] { fileName, exArray.GetString(i) });

                    file = string.Empty;
                    fileName = string.Empty;
                }
                // 恢复上次的选中项 
                if (this.supBookListView.RowCount > 0)
                {
                    // The first row is always selected, whatever was selected before.
                    this.supBookListView.SelectedIndex = 0;
                }
            }
        }
        private void OnExecuteCheckState()
        {
            RoutedEventHandler eh = ExecuteCheckState;
            if (eh != null)
                eh(this, null);
        }

        /// <summary>
        /// Only the selected rows are replaced. Each keeps its column 0 name and takes its new
        /// state from item 16389 at that row's index.
        /// </summary>
        void updateValue_Commanding(object sender, EventArgs e)
        {
            // 设置选中项
            IList<int> list = supBookListView.SelectedIndexes;
            HNC.HncParameterArray array = new HNC.HncParameterArray();
            for (int i = 0; i < list.Count; i++)
            {
                array.SetInt(i, 5, list[i]);
            }
            
            base.Set.SetItemArray(16388, array);

            OnExecuteUpdateValue();

            if (this.supBookListView != null)
            {
                
                HNC.HncParameterArray exArray = base.Set.GetItemArray(16389);
                HNC.HncParameterArray docArray = base.Set.GetItemArray(16386);
                for (int i = 0; i < list.Count; i++)
                {
                    // Column 0 of the row gives the file name already shown, so the name is not
                    // re-derived from the path array.
                    string fileName = this.supBookListView.GetItem(list[i], 0, false) as string;
                    string state = exArray.GetString(list[i]);
                    object[] rowitems = new object[] { fileName, state };
                    this.supBookListView.ReplaceRow(rowitems, list[i]);
                }

                // 恢复上次的选中项 
                if (this.supBookListView.RowCount > 0)
                {
                    this.supBookListView.SelectedIndex = 0;
                }
            }
        }
        private void OnExecuteUpdateValue()
        {
            RoutedEventHandler eh = ExecuteUpdateValue;
            if (eh != null)
                eh(this, null);
        }

        /// <summary>
        /// 首次打开时 加载列表
        /// </summary>
        void UpdateSupBookListView()
        {
			// Column 1 gets the localized IDS_NoneData text, because no state has been checked
			// yet.
			if (this.supBookListView != null)
			{
				this.supBookListView.Clear();
				HNC.HncParameterArray array = base.Set.GetItemArray(16386);
			
				string fileName = string.Empty;
				string file = string.Empty;
				for(int i=0; i < array.GetCount(); i++)
				{
					file = array.GetString(i);
					fileName = Path.GetFileName(file);
                
					this.supBookListView.AddRow( new object[] { fileName, base.Engine.StringManager.GetString("IDS_NoneData") });
                
					file = string.Empty;
					fileName = string.Empty;
				}
                if (this.supBookListView.RowCount > 0)
                {
                    this.supBookListView.SelectedIndex = 0;
                }
			}
            // This is called even when the list is missing; EnabledButtonGroup then returns
            // without changes.
            EnabledButtonGroup();
        }
        /// <summary>
        /// The selected index is used directly as an index into item 16386, and only the directory
        /// part is shown. For example, C:\a\b.cell shows C:\a.
        /// </summary>
        void UpdatePositionEdit()
        {
            if (this.supBookListView == null || supBookListView.SelectedIndex < 0)
            {
                //如果没有选中项, 就没有信息可以显示
                return;
            }

            HNC.HncParameterArray docsArray = base.Set.GetItemArray(16386);

            string fPath = string.Empty;
            string folder = string.Empty;
                
            fPath = docsArray.GetString(supBookListView.SelectedIndex);
            folder = Path.GetDirectoryName(fPath);
            position.Text = folder;
        }
        /// <summary>
        /// 启用按钮组
        /// </summary>
        void EnabledButtonGroup()
        {
            // If any of the six controls is missing, no button is touched.
            if (supBookListView == null || openSource == null || changeSource == null ||
                breakLink == null || checkState == null || updateValue == null)
            {
                return;
            }
            bool isEnabled = supBookListView.RowCount > 0 ? true : false;
            
            openSource.IsEnabled = isEnabled;
            // Open and check need only rows, while the three editing buttons also need isEditable.
            // For example, 3 rows with isEditable false enable open and check and disable the
            // rest.
            changeSource.IsEnabled = isEnabled && isEditable;
            breakLink.IsEnabled = isEnabled && isEditable;
            checkState.IsEnabled = isEnabled;
            updateValue.IsEnabled = isEnabled && isEditable;
        }
        #endregion
	}
}
