/*
 * Passes the selected index of the sender's UndoRedo list to the frame UI helper's UndoRedo call
 * with id 53506, then returns focus to the main view. It fails when the arguments, the current
 * frame, its helper or an UndoRedo sender is missing.
 */
using Hnc.Controls.Widgets;
using Hnc.Controls;
using HclAppModule;

namespace Hcl.Actor.Edit
{
    class RedoListActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            if (args == null)
                return false;
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return false;

            UIHelper pUIHelper = frame.GetUIHelper();
            if (pUIHelper == null)
                return false;

            UndoRedo undoRedoList =args.Sender as UndoRedo;
            if(undoRedoList ==null)
                return false;
            int nSelList = undoRedoList.SelectedIndex;
            pUIHelper.UndoRedo(nSelList, -1, 53506);

            frame.FrameProxy.SetFocusMainView();

            return true;
        }
    }
}
