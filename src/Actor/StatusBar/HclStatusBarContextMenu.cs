/*
 * Declares context-menu actors that toggle status bar entries. The base actor reads the sender's
 * checked state and sets the visibility of the entry named by GetContextId. Each subclass
 * overrides only that ID. Every run reports success, even when the sender is not checkable and
 * nothing changes.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;

using Hcl;
using Hcl.Define;

namespace Hcl.Actor.StatusBar
{
    internal class HclStatusBarContextMenuActor : HclActors.HclFrameActor
    {
        protected override bool OnRun(RunEventArgs args)
        {
            ICheckable checkable = (args.Sender as ICheckable);
            if (checkable != null)
            {
                // The lifted ! inverts the state and ?? treats null as true. A checked state of
                // true hides the entry, and false or null shows it.
                HclApp.Instance.Current.StatusbarManager.SetVisible(GetContextId(), !checkable.IsChecked ?? true);
            }

            return true;
        }

        /// <summary>
        /// The base returns CellMode, the same ID that StatusBarCellModeCtxActor returns.
        /// </summary>
        protected virtual HclStatusbarManager.Id GetContextId()
        { 
            return HclStatusbarManager.Id.CellMode;
        }

        /// <summary>
        /// No subclass overrides this, so Min is the update priority of every actor in this file.
        /// </summary>
        protected override FrameWindow.UpdatePriority OnGetUpdatePriority()
        {
            return FrameWindow.UpdatePriority.Min;
        }
    }

    /// <summary>
    /// It restates the base class's CellMode ID, so its behaviour matches the base actor.
    /// </summary>
    internal class StatusBarCellModeCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        { 
            return HclStatusbarManager.Id.CellMode;
        }
    }

    internal class StatusBarKeyCapsCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.KeyCaps;
        }
    }

    internal class StatusBarKeyNumCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.KeyNum;
        }
    }

    internal class StatusBarKeyScrlCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.KeyScrl;
        }
    }

    internal class StatusBarSelEndCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.SelEnd;
        }
    }

    internal class StatusBarSelModeCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.SelMode;
        }
    }

    internal class StatusBarMacroRecordCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.RecordMacro;
        }
    }

    internal class StatusBarFuncAverageCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Average;
        }
    }

    internal class StatusBarFuncCountCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Count;
        }
    }

    internal class StatusBarFuncMaxCtxActor : HclStatusBarContextMenuActor
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Max;
        }
    }
}
