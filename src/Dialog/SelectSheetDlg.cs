/*
 * Shows sheet names read from the parameter set and stores the chosen one on OK. The ItemId values
 * double as parameter-set keys: None is -1, so IDC_Original is 0, IDC_WorkSheet 1,
 * IDC_WorkSheetList 2 and IDC_SelectedSheetName 3. Two labels are bound to keys 0 and 1. The list
 * is filled from the string array at key 2, and OK writes the selected string to key 3.
 */
using HC = Hnc.Controls;
using HM = Hnc.Controls.Manager;
using HU = Hnc.Util;
using HNC = HncParameterSetModule;
using HCL = Hcl;
using OD = Hnc.Office.Dlg;
using UO = Hnc.Controls.Widgets;

namespace Hcl.Dialog
{
    /// <summary>
    /// 选择查找表
    /// </summary>
    internal class SelectSheetDlg : HclParameterSetDlg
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

            /// <summary>
            /// 【本工作簿计算结果】的标签
            /// </summary>
            IDC_Original,

            /// <summary>
            /// 【本工作簿计算结果】的标签
            /// </summary>
            IDC_WorkSheet,

            /// <summary>
            /// 列表
            /// </summary>
            IDC_WorkSheetList,

            /// <summary>
            /// 选择的表格名
            /// </summary>
            IDC_SelectedSheetName

        }
        #endregion

        #region 构造函数和析构函数

        public SelectSheetDlg(HC::Engine engine)
            : base(engine, "hcell_select_sheet_dlg.xml")
        {
        }

        private bool disposed = false;

        /// <summary>
        /// The disposed flag makes repeat calls return early. The list is disposed only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            if (disposing)
            {
                if (this.workSheetList != null)
                {
                    this.workSheetList.Dispose();
                    this.workSheetList = null;
                }
            }

            base.Dispose(disposing);

            this.disposed = true;
        }
        #endregion

        #region 变量

        UO.List workSheetList = null;
        #endregion

        #region 重载事件

        /// <summary>
        /// 初始化对话框
        /// </summary>
        protected override void OnInitDialog()
        {
            // The base runs first so that Find and Set are ready before binding.
            base.OnInitDialog();

            UO.ITextable txt = this.Find("IDC_Original", true) as UO.ITextable;
            if (txt != null)
            {
                OD::Binder.BindText(txt, base.Set, (int)SelectSheetDlg.ItemId.IDC_Original);
            }
            UO.ITextable txt2 = this.Find("IDC_WorkSheet", true) as UO.ITextable;
            if (txt2 != null)
            {
                OD::Binder.BindText(txt2, base.Set, (int)SelectSheetDlg.ItemId.IDC_WorkSheet);
            }

            this.workSheetList = this.Find("IDC_workSheetList", true) as UO.List;

            if (this.workSheetList != null)
            {

                // 表格名数组
                HNC::HncParameterArray array = Set.GetItemArray((int)SelectSheetDlg.ItemId.IDC_WorkSheetList);

                if (array != null)
                {
                    for (int i = 0; i < array.GetCount(); i++)
                    {
                        // List item i is added from array entry i, and OnOK relies on this to map
                        // the selection back to a name.
                        this.workSheetList.AddItem(new HC::Data(array.GetString(i)));
                    }

                    // The first sheet is selected by default, so OK with no user action returns
                    // entry 0.
                    if (this.workSheetList.ItemsCount > 0)
                    {
                        // 默认选中
                        this.workSheetList.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        protected override void OnOK()
        {

            // The array is read again here, and the selected index maps straight into it.
            if (this.workSheetList != null)
            {

                // 表格名数组
                HNC::HncParameterArray array = Set.GetItemArray((int)SelectSheetDlg.ItemId.IDC_WorkSheetList);

                // With no selection or no array, key 3 is not written, but the base OK still runs.
                if (array != null && this.workSheetList.SelectedIndex >= 0)
                {
                    // 记录选择的表格名
                    string strValue = array.GetString(this.workSheetList.SelectedIndex);

                    Set.SetString((int)SelectSheetDlg.ItemId.IDC_SelectedSheetName, strValue);
                }
            }

            // The base runs last so that the chosen name is already in Set when OK processing
            // happens.
            base.OnOK();
        }
        #endregion
    }
}
