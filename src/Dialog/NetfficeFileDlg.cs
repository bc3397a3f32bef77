/*
 * Extends the common Netffice file dialog. It picks the default file-type entry (index 1 when
 * opening, 0 otherwise) and shows the password and save-option buttons only when saving. It
 * enables those buttons from the extensions of the selected filter. Password runs the
 * DocPasswordDlg actor, and save options show a PDF options dialog that is given the Marker.
 */
using System;
using HC = Hnc.Controls;
using HA = Hnc.Controls.AttrType;
using HCL = Hcl;
using HD = Hcl.Define.HclDef;
using HFD = Hcl.FileDialog;
using HM = Hnc.Controls.Manager;
using HW = Hnc.Controls.Widgets;
using HCA = HclAppModule;
using OD = Hnc.Office.Dlg;

namespace Hcl.Dialog
{
    public class NetfficeFileDlg : OD.CommonNetfficeFileDlg
    {
        #region Properties

        public HCA::HclMarker Marker { get; private set; }

        #endregion

        #region Constructor, Destructor

        /// <summary>
        /// The Marker is kept for the PDF options dialog, and the default index is stored for
        /// OnInit to apply.
        /// </summary>
        public NetfficeFileDlg(HC::Engine engine, NetfficeDlgType type, HCA::HclMarker marker) :
            base(engine, type)
        {
            this.Marker = marker;
            if (type == NetfficeDlgType.OpenFileDlg)
                this.defaultFileTypeIndex = 1;
            else
                this.defaultFileTypeIndex = 0;
        }

        private bool disposed = false;
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // 释放所有托管资源
                this.Marker = null;
            }

            base.Dispose(disposing);

            this.disposed = true;
        }

        #endregion

        #region Overriding methods

        /// <summary>
        /// The base runs first so that the combo and buttons exist before the default index is set
        /// and visibility is changed.
        /// </summary>
        public override void OnInit()
        {
            base.OnInit();

            // 设置文件类型筛选下拉列表的默认项
            SetFileTypeComboSelectedIndex(defaultFileTypeIndex);
            if (netfficeType == NetfficeDlgType.SaveFileDlg)
            {
                // 显示保存文档时才能显示的控件
                this.passwordButton.Visibility = HA.Visibility.Visible;
                this.saveOptionButton.Visibility = HA.Visibility.Visible;
            }
        }

        /// <summary>
        /// Combo selection changes are forwarded to the shared enabling logic.
        /// </summary>
        public override void OnSelectionChangedFileTypeCombo(object sender, EventArgs e)
        {
            OnChangedFileTypeComboIndex();
        }

        /// <summary>
        /// 文件类型筛选改变事件
        /// </summary>
        public override void OnChangedFileTypeComboIndex()
        {
            if (netfficeType == NetfficeDlgType.SaveFileDlg)
            {
                // 更新可用性
                int idx = GetFileTypeComboSelectedIndex();
                // The selected combo index indexes the supported extension list, and each entry is
                // matched by substring. For example, an entry containing .xlsx enables password
                // and disables save options, while .pdf does the reverse.
                string supportedExt = GetSupportedExtList()[idx];
                bool isExcel = false;
                bool isPDF = false;
                if ((supportedExt.Contains(".cell")) ||
                    (supportedExt.Contains(".cell")) ||
                    (supportedExt.Contains(".nxl")) ||
                    (supportedExt.Contains(".xlsx")) ||
                    (supportedExt.Contains(".hcdt")))
                {
                    isExcel = true;
                }
                else
                {
                    isExcel = false;
                }
                if (supportedExt.Contains(".pdf"))
                {
                    isPDF = true;
                }
                else
                {
                    isPDF = false;
                }
                // The buttons are null-checked before their enabled state is set.
                if (this.passwordButton != null)
                {
                    this.passwordButton.IsEnabled = isExcel;
                }
                if (this.saveOptionButton != null)
                {
                    this.saveOptionButton.IsEnabled = isPDF;
                }
            }
        }

        public override void OnPasswordButton()
        {
            // 调用工作执行器执行dialog
            HCL.HclApp.ActorManager.Run("DocPasswordDlg", null);
        }

        public override void OnSaveOptionButton()
        {
            // The options dialog is shown modally and disposed by using once ShowDialog returns.
            using (HFD::HclFileSaveAsPdfOptionDialog pdfOptionDlg = new HFD::HclFileSaveAsPdfOptionDialog(this.engine, this.Marker))
            {
                pdfOptionDlg.ShowDialog();
            }
        }
        #endregion
    }
}
