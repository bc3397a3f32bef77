/*
 * Implements the actors behind the user catalog pane. The list actor turns a selected entry into
 * group and item indexes and picks the apply action. The toolbar actors ask for a folder or a
 * confirmation, record which expanders are open, toggle the pane, and prepare default parameters
 * for adding, removing and renaming entries. Indexes travel in HncParameterSets keyed by
 * ItemId.IDC_GroupIndex and IDC_ItemIndex, and dialog input travels under
 * DialogActor.ItemId.Parameter and ListData. Each actor that reads HclApp.Instance.Current stops
 * with false or ModalReturn.None when it is null.
 */
using System;
using System.Windows.Forms;
using Hcl;
using HclDef = Hcl.Define.HclDef;
using HclActionserverModule;

namespace Hcl.Actor.UserCatalog
{
    #region List

    #region UserCatalogListActor 클래스

    /// <summary>
    /// Maps a selection in the user catalog list to the apply action through the group-index,
    /// parameter-set and action-id hooks of HclSelectEditableActor.
    /// </summary>
    internal class UserCatalogListActor : HclSelectEditableActor
    {
        #region 인스턴스 변수

        /// <summary>
        /// 명령 종류
        /// </summary>
        private Hnc.Controls.CommandType commandType = Hnc.Controls.CommandType.None;
        #endregion

        #region 재정의 함수

        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null) return false;

            commandType = args.CommandType; //명령종류로 단일 선택시에는 클릭해서 선택한 것인지 더블클릭해서 선택한 것인지 단일 클릭으로 선택된 경우 후속 액션 (미리보기 출력)하지 않음..

            return base.OnRun(args);
        }

        /// <summary>
        /// The id "IDC_UserCatalog" means group 0, and any other id must be a decimal group number,
        /// e.g. "3" gives 3. A non-numeric id makes Convert.ToInt32 throw FormatException, and a
        /// null id also yields 0.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            int groupIndex = 0;

            if (id != "IDC_UserCatalog")
                groupIndex = Convert.ToInt32(id);

            return groupIndex;
        }

        /// <summary>
        /// An item index of -1 (nothing selected) yields no set. Otherwise both indexes are stored
        /// as ListObject values in a new set of this actor's SetId. A group of -1 still produces a
        /// set here, because only OnGetActionId rejects it.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (itemIndex == -1) return null;

            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(SetId);
            set.SetUInt((uint)ItemId.IDC_GroupIndex, (uint)HclDef.HclCollectionType.ListObject, groupIndex);
            set.SetUInt((uint)ItemId.IDC_ItemIndex, (uint)HclDef.HclCollectionType.ListObject, itemIndex);

            return set;
        }

        /// <summary>
        /// If either index is -1 there is nothing to apply, and the result is -1. Any real pair,
        /// such as group 0 item 2, maps to IDA_USERCATALOG_APPLY.
        /// </summary>
        protected override int OnGetActionId(int groupIndex, int itemIndex)
        {
            if (groupIndex == -1 || itemIndex == -1) return -1;

            return HclActionserver.IDA_USERCATALOG_APPLY;
        }
        #endregion
    }

    #endregion

    #endregion

    #region Toolbar

    #region StoreUsertCatalogActor 클래스

    /// <summary>
    /// Asks the user for a folder and passes its path to the dialog action as a one-element string
    /// array under DialogActor.ItemId.Parameter.
    /// </summary>
    internal class StoreUsertCatalogActor : HclDlgActor
    {
        #region 재정의 함수

        protected override int OnModify(HncParameterSetModule.HncParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null) return (int)Hnc.Controls.ModalReturn.None;

            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            int result = (int)Hnc.Controls.ModalReturn.None;
            // Only OK with a non-empty path returns ModalReturn.OK. Cancelling, or a selection
            // with an empty path, leaves the set untouched and returns None.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string folderPath = dlg.SelectedPath;
                if (!string.IsNullOrEmpty(folderPath))
                {
                    HncParameterSetModule.HncParameterArray param = new HncParameterSetModule.HncParameterArray(1);
                    param.SetString((uint)(0), folderPath);
                    set.SetItemArray((uint)DialogActor.ItemId.Parameter/*28672*/, param);
                    result = (int)Hnc.Controls.ModalReturn.OK;
                }
            }
            // The folder dialog is disposed on both the OK path and the cancel path before the
            // result is returned.
            dlg.Dispose();
            dlg = null;

            return result;
        }

        #endregion
    }

    #endregion

       #region LoadUsertCatalogActor 클래스

    /// <summary>
    /// Repeats StoreUsertCatalogActor.OnModify step for step: the same folder prompt, the same
    /// Parameter array and the same OK or None results. Keep both in step when changing either.
    /// </summary>
    internal class LoadUsertCatalogActor : HclDlgActor
    {
        #region 재정의 함수

        protected override int OnModify(HncParameterSetModule.HncParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null) return (int)Hnc.Controls.ModalReturn.None;

            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            int result = (int)Hnc.Controls.ModalReturn.None;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string folderPath = dlg.SelectedPath;
                if (!string.IsNullOrEmpty(folderPath))
                {
                    HncParameterSetModule.HncParameterArray param = new HncParameterSetModule.HncParameterArray(1);
                    param.SetString((uint)(0), folderPath);
                    set.SetItemArray((uint)DialogActor.ItemId.Parameter/*28672*/, param);
                    result = (int)Hnc.Controls.ModalReturn.OK;
                }
            }
            dlg.Dispose();
            dlg = null;

            return result;
        }
        #endregion
    }

    #endregion

    #region SaveUsertCatalogActor 클래스

    /// <summary>
    /// Records which catalog expanders are open, then runs this actor's ActionId on the current
    /// frame.
    /// </summary>
    internal class SaveUsertCatalogActor : HclActors.HclFrameActor
    {
        #region 재정의 함수

        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null) return false;

            // The sender's grandparent must be a Linear panel, otherwise the run stops with false.
            Hnc.Controls.Panels.Linear panel = args.Sender.Parent.Parent as Hnc.Controls.Panels.Linear;
            if (panel == null) return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null) return false;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null) return false;

            int index = 0;
            // Expanders are numbered by their position among the children of
            // IDC_UserCatalogLinear, so the first one's state is stored at index 0. Every child
            // must be an Expander for the foreach cast to succeed.
            Hnc.Controls.Panels.Linear linear = panel.Find("IDC_UserCatalogLinear", true) as Hnc.Controls.Panels.Linear;
            foreach (Hnc.Controls.Panels.Expander expander in linear.Children)
            {
                uiHelper.SetUserCatalogOpenStatus(index, expander.IsExpand);
                index++;
            }

            // The open states are written to the UI helper before the action runs. The action's
            // result becomes the return value.
            return frame.ExecuteAction(ActionId);
        }
        #endregion
    }

    #endregion

    #region ManageUsertCatalogActor 클래스

    /// <summary>
    /// Shows or hides the user catalog pane; the frame finds the pane through this command, whose id is the catalog's
    /// number (HclDef.HclWorkSpaceType.UserCatalog).
    /// </summary>
    internal class ManageUsertCatalogActor : HclActors.HclWorkspaceViewActor
    {
        /// <summary>
        /// Only names the workspace; showing and hiding come from HclWorkspaceViewActor.
        /// </summary>
        public ManageUsertCatalogActor()
        {
            WorkspaceId = "IDC_UserCatalogWorkspace";
        }
    }

    #endregion

    #region InitUsertCatalogActor 클래스

    internal class InitUsertCatalogActor : HclParamActor
    {
        #region 재정의 함수

        protected override bool OnExecute(HncParameterSetModule.HncParameterSet set)
        {
            // Shows a yes/no message box with the confirmation text and the catalog title. Because
            // of the &&, base.OnExecute runs only when the answer is Yes; any other answer returns
            // false without executing.
            return HclApp.Framework.InfoMessage(HclApp.StringManager.GetString("IDS_UserCatalogConfirm", Hnc.Controls.ContainerType.MessageBox), HclApp.StringManager.GetString("IDS_UserCatalog", Hnc.Controls.ContainerType.Dialog), (int)Hnc.Controls.MessageType.YESNO, null, (int)Hnc.Controls.ModalReturn.None, "") == (int)Hnc.Controls.ModalReturn.Yes && base.OnExecute(set);
        }
        #endregion
    }

    #endregion

    #region AddUsertCatalogItemActor 클래스

    internal class AddUsertCatalogItemActor : HclParamActor
    {
        #region 재정의 함수

        /// <summary>
        /// Fills the defaults for adding an entry and shows the pane first if it is hidden. The
        /// List item set addresses the user catalog group at an index equal to the current entry
        /// count, so with 3 entries the new item targets index 3, just past the last one.
        /// </summary>
        protected override bool OnGetDefault(HncParameterSetModule.HncParameterSet set)
        {
            if (set == null) return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null) return false;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null) return false;

            if (!frame.IsWorkSpaceVisible((int)HclDef.HclWorkSpaceType.UserCatalog)) 
                frame.ShowWorkSpace((int)HclDef.HclWorkSpaceType.UserCatalog, true);

            HncParameterSetModule.HncParameterSet itemSet = new HncParameterSetModule.HncParameterSet((int)Hnc.Controls.DataParameterize.ItemSet.List);
            itemSet.SetUInt((uint)Hnc.Controls.DataParameterize.ItemSub.Group, (uint)Hnc.Controls.DataParameterize.ItemType.List, (uint)HclDef.HclWorkSpaceType.UserCatalog/*0*/);
            itemSet.SetUInt((uint)Hnc.Controls.DataParameterize.ItemSub.Index, (uint)Hnc.Controls.DataParameterize.ItemType.List, uiHelper.GetUserCatalogCount((int)HclDef.HclWorkSpaceType.UserCatalog)/*0*/);
            set.SetItemSet((uint)DialogActor.ItemId.ListData/*28674*/, itemSet);
            set.SetString((uint)DialogActor.ItemId.Parameter/*28672*/, HclApp.StringManager.GetString("IDS_UserCatalog", default(Hnc.Controls.ContainerType)));
            return true;
        }
        #endregion
    }

    #endregion

    #region RemoveUsertCatalogItemActor 클래스

    /// <summary>
    /// Removes the entry that the run event reports, always using the user catalog workspace type
    /// as the group index.
    /// </summary>
    internal class RemoveUsertCatalogItemActor : HclSelectEditableActor
    {
        #region 재정의 함수

        protected override bool OnRun(Hnc.Controls.RunEventArgs args)
        {
            if (args == null) return false;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null) return false;

            Hnc.Controls.Widgets.List data = null;
            // The list widget is taken from the second entry of AddedDatas, and its ExecuteIndex
            // is the item to act on.
            data = args.AddedDatas[1] as Hnc.Controls.Widgets.List;
            if (data == null) return false;

            int itemIndex = data.ExecuteIndex;

            int groupIndex = (int)HclDef.HclWorkSpaceType.UserCatalog;

            HncParameterSetModule.HncParameterSet set = OnGetParameterSet(groupIndex, itemIndex);
            // OnGetActionId is not overridden in this class, so the base class chooses the action.
            // A result of -1 skips execution, and a null set (item -1) runs the action without
            // parameters.
            int actionId = OnGetActionId(groupIndex, itemIndex);
            if (actionId != -1)
            {
                if (set == null) frame.ExecuteAction(actionId);
                else frame.ExecuteSetAction(actionId, set);
            }
            // The set is disposed after the action has run. The method returns true once the list
            // was found, whether or not an action ran.
            if (set != null)
            {
                set.Dispose();
                set = null;
            }
            return true;
        }

        /// <summary>
        /// Same layout as the UserCatalogListActor set: item -1 gives null, otherwise the group and
        /// item indexes are stored as ListObject values.
        /// </summary>
        protected override HncParameterSetModule.HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (itemIndex == -1) return null;

            HncParameterSetModule.HncParameterSet set = new HncParameterSetModule.HncParameterSet(SetId);
            set.SetUInt((uint)ItemId.IDC_GroupIndex, (uint)HclDef.HclCollectionType.ListObject, groupIndex);
            set.SetUInt((uint)ItemId.IDC_ItemIndex, (uint)HclDef.HclCollectionType.ListObject, itemIndex);

            return set;
        }
        #endregion
    }

    #endregion


    #region RenameUsertCatalogItemActor 클래스

    internal class RenameUsertCatalogItemActor : HclParamActor
    {
        #region 재정의 함수

        /// <summary>
        /// Works like the add defaults, but without a frame or pane check. The List item set always
        /// points at index 0 of the user catalog group, and the catalog caption goes under
        /// Parameter.
        /// </summary>
        protected override bool OnGetDefault(HncParameterSetModule.HncParameterSet set)
        {
            if (set == null) return false;

            HncParameterSetModule.HncParameterSet itemSet = new HncParameterSetModule.HncParameterSet((int)Hnc.Controls.DataParameterize.ItemSet.List);
            itemSet.SetUInt((uint)Hnc.Controls.DataParameterize.ItemSub.Group, (uint)Hnc.Controls.DataParameterize.ItemType.List, (uint)HclDef.HclWorkSpaceType.UserCatalog/*0*/);
            itemSet.SetUInt((uint)Hnc.Controls.DataParameterize.ItemSub.Index, (uint)Hnc.Controls.DataParameterize.ItemType.List, 0);
            set.SetItemSet((uint)DialogActor.ItemId.ListData/*28674*/, itemSet);
            set.SetString((uint)DialogActor.ItemId.Parameter/*28672*/, HclApp.StringManager.GetString("IDS_UserCatalog", default(Hnc.Controls.ContainerType)));
            return true;
        }
        #endregion
    }

    #endregion

    #endregion
}
