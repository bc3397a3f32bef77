/*
 * Rebuilds the undo drop-down list from the current frame's UI helper on every update, mirroring
 * the redo list.
 */
namespace Hcl.Updater.Edit
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// '전체 취소' 목록을 업데이트하는 업데이터.
    /// </summary>
    internal class UndoListUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            Hnc.Controls.Widgets.UndoRedo undoRedo = widget as Hnc.Controls.Widgets.UndoRedo;
            if (undoRedo == null)
                return;

            // 목록의 아이템을 전부 지운다.
            undoRedo.GetImpl().Clear();

            // 아이템 추가.
            HclFrame frame = HclApp.Instance.Current;
            // The list was already cleared above, so without a frame or helper the drop-down stays
            // empty and shows no old actions.
            if (frame == null)
                return;
            HclAppModule.UIHelper helper = frame.GetUIHelper();
            if (helper == null)
                return;

            List<String> items = new List<String>();
            // Passing true asks the helper for the undo history; entries are added in the order it
            // returns them.
            items = helper.GetUndoRedoItems(true);

            foreach (String item in items)
            {
                undoRedo.AddItem(item);
            }
        }
    }
}
