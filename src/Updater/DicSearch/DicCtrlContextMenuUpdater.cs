namespace Hcl.Updater.DicSearch
{
    using System;
    using System.Windows;
    using static Hnc.Controls.AttrType;
    using Hnc.Controls.Native;
    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;
    using Hnc.Office.Controls.Widgets;

    /// <summary>
    /// 검색 결과의 컨텍스트 메뉴를 업데이트하는 업데이터.
    /// </summary>
    internal class DicCtrlContextMenuUpdater : HclUpdater
    {
        /// <summary>
        /// Shared by every menu-item updater below. The result control is looked up on first use of
        /// the class and then replaced by the control that SearchResultUpdater is given. The style
        /// fields hold the flags read when the menu was last opened.
        /// </summary>
        protected static DicCtrl dicCtrl = HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_DICCTRL_SearchResult", true) as DicCtrl;
        protected static DicCtrlViewStyle enableStyle = DicCtrlViewStyle.None;
        protected static DicCtrlViewStyle checkStyle = DicCtrlViewStyle.None;
        protected static ContextMenu contextMenu = null;
    }

    /// <summary>
    /// 검색 결과의 컨텍스트 메뉴를 업데이트하는 업데이터.
    /// </summary>
    internal class SearchResultUpdater : DicCtrlContextMenuUpdater
    {
        /// <summary>
        /// Subscribes a one-shot handler on each update. The handler unsubscribes itself before
        /// opening the menu.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
                return;

            if (!(widget is DicCtrl))
                return;

            dicCtrl = (DicCtrl)widget;

            dicCtrl.ExecuteContextMenu -= new EventHandler(dicCtrl_ExecuteContextMenu);
            dicCtrl.ExecuteContextMenu += new EventHandler(dicCtrl_ExecuteContextMenu);

            // A check state of zero is replaced by 255, so all eight low check bits start set.
            if (dicCtrl.DicManager.GetCheckState() == 0)
                dicCtrl.DicManager.SetCheckState(255);
        }

        private void dicCtrl_ExecuteContextMenu(object sender, EventArgs e)
        {
            // Unsubscribing first keeps the handler from firing again until the next update
            // subscribes it.
            dicCtrl.ExecuteContextMenu -= new EventHandler(dicCtrl_ExecuteContextMenu);

            Widget view = sender as Widget;
            if (view == null)
                return;

            // The flags are stored before Open so the item updaters, which read these static
            // fields, see the states for this opening.
            contextMenu = HclApp.ContextMenuManager.Load("IDC_DicCtrlMenu", false);
            if (contextMenu == null)
                return;

            enableStyle = (DicCtrlViewStyle)dicCtrl.DicManager.GetEnableState();
            checkStyle = (DicCtrlViewStyle)dicCtrl.DicManager.GetCheckState();

            HclApp.ContextMenuManager.Open(contextMenu, view, view);
        }
    }

    /// <summary>
    /// 검색 결과의 컨텍스트 메뉴 - 복사하기를 업데이트하는 업데이터.
    /// </summary>
    internal class DicCtrlCopyUpdater : DicCtrlContextMenuUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            // Copy is enabled only when part of the result text is selected. This relies on the
            // menu having been loaded by SearchResultUpdater.
            System.Windows.Documents.TextSelection selection = dicCtrl.Selection;
            contextMenu.EnableMenuItem("IDC_DicCtrlCopy", !selection.IsEmpty);
        }
    }

    /// <summary>
    /// 검색 결과의 컨텍스트 메뉴 - 수정 유형을 업데이트하는 업데이터.
    /// </summary>
    internal class ChangeTypeUpdater : DicCtrlContextMenuUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            // An item shows as checked only when it is also enabled; a set check bit alone is
            // ignored. The updaters below follow the same rule.
            contextMenu.EnableMenuItem("IDC_ChangeType", (enableStyle & DicCtrlViewStyle.ChangeType) != DicCtrlViewStyle.None);
            contextMenu.CheckMenuItem("IDC_ChangeType", ((enableStyle & DicCtrlViewStyle.ChangeType) != DicCtrlViewStyle.None && (checkStyle & DicCtrlViewStyle.ChangeType) != DicCtrlViewStyle.None));
        }
    }

    /// <summary>
    /// 검색 결과의 컨텍스트 메뉴 - 다른 뜻풀이를 업데이트하는 업데이터.
    /// </summary>
    internal class MeaningUpdater : DicCtrlContextMenuUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            contextMenu.EnableMenuItem("IDC_Meaning", (enableStyle & DicCtrlViewStyle.Meaning) != DicCtrlViewStyle.None);
            contextMenu.CheckMenuItem("IDC_Meaning", ((enableStyle & DicCtrlViewStyle.Meaning) != DicCtrlViewStyle.None && (checkStyle & DicCtrlViewStyle.Meaning) != DicCtrlViewStyle.None));
        }
    }

    /// <summary>
    /// 검색 결과의 컨텍스트 메뉴 - 관용어를 업데이트하는 업데이터.
    /// </summary>
    internal class DicIdiomUpdater : DicCtrlContextMenuUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            contextMenu.EnableMenuItem("IDC_Idiom", (enableStyle & DicCtrlViewStyle.DicIdiom) != DicCtrlViewStyle.None);
            contextMenu.CheckMenuItem("IDC_Idiom", ((enableStyle & DicCtrlViewStyle.DicIdiom) != DicCtrlViewStyle.None && (checkStyle & DicCtrlViewStyle.DicIdiom) != DicCtrlViewStyle.None));
        }
    }

    /// <summary>
    /// 검색 결과의 컨텍스트 메뉴 - 용례를 업데이트하는 업데이터.
    /// </summary>
    internal class ExamSentenceUpdater : DicCtrlContextMenuUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            contextMenu.EnableMenuItem("IDC_ExamSentence", (enableStyle & DicCtrlViewStyle.ExamSentence) != DicCtrlViewStyle.None);
            contextMenu.CheckMenuItem("IDC_ExamSentence", ((enableStyle & DicCtrlViewStyle.ExamSentence) != DicCtrlViewStyle.None && (checkStyle & DicCtrlViewStyle.ExamSentence) != DicCtrlViewStyle.None));
        }
    }

    /// <summary>
    /// 검색 결과의 컨텍스트 메뉴 - 파생어를 업데이트하는 업데이터.
    /// </summary>
    internal class DerivativeUpdater : DicCtrlContextMenuUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            contextMenu.EnableMenuItem("IDC_Derivative", (enableStyle & DicCtrlViewStyle.Derivative) != DicCtrlViewStyle.None);
            contextMenu.CheckMenuItem("IDC_Derivative", ((enableStyle & DicCtrlViewStyle.Derivative) != DicCtrlViewStyle.None && (checkStyle & DicCtrlViewStyle.Derivative) != DicCtrlViewStyle.None));
        }
    }

    /// <summary>
    /// 검색 결과의 컨텍스트 메뉴 - 참고자료를 업데이트하는 업데이터.
    /// </summary>
    internal class DicCtrlReferenceUpdater : DicCtrlContextMenuUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            contextMenu.EnableMenuItem("IDC_DicCtrlReference", (enableStyle & DicCtrlViewStyle.Reference) != DicCtrlViewStyle.None);
            contextMenu.CheckMenuItem("IDC_DicCtrlReference", ((enableStyle & DicCtrlViewStyle.Reference) != DicCtrlViewStyle.None && (checkStyle & DicCtrlViewStyle.Reference) != DicCtrlViewStyle.None));
        }
    }
}
