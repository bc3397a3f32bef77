/*
 * Context menu updaters for the status bar. Each concrete class names one HclStatusbarManager.Id,
 * and the shared OnUpdate checks the menu item when the current frame's status bar manager marks
 * that item visible. Enabling goes through HclActionUpdater, so OnUpdate runs only when the frame
 * and its UIHelper exist and UpdateAction left the widget enabled.
 */
using Hnc.Office.Util;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.StatusBar
{
    abstract class StatusBarContextMenuUpdater : HclActionUpdater
    {
        /// <summary>
        /// Each subclass returns a fixed Id, and together the subclasses below cover all fifteen Id
        /// values.
        /// </summary>
        protected abstract HclStatusbarManager.Id GetContextId();

        protected override void OnUpdate(Widget widget, int flag)
        {
            // A widget that is not ICheckable is left unchanged.
            ICheckable menu = widget as ICheckable;
            if (menu != null)
            {
                // Current is non-null here because HclActionUpdater checked it before calling
                // OnUpdate. GetVisible goes through the manager's lazy dictionary, so the first
                // call loads the stored settings, and an id missing from the dictionary shows as
                // unchecked.
                menu.IsChecked = HclApp.Instance.Current.StatusbarManager.GetVisible(GetContextId());
            }
        }
    }
    /// <summary>
    /// Toggling any of these menu items changes only the flag for its own Id.
    /// </summary>
    class StatusBarCellModeCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.CellMode;
        }
    }

    class StatusBarKeyCapsCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.KeyCaps;
        }
    }

    class StatusBarKeyNumCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.KeyNum;
        }
    }

    class StatusBarKeyScrlCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.KeyScrl;
        }
    }

    class StatusBarSelEndCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.SelEnd;
        }
    }

    class StatusBarSelModeCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.SelMode;
        }
    }

    /// <summary>
    /// Maps to Id.RecordMacro.
    /// </summary>
    class StatusBarMacroRecordCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.RecordMacro;
        }
    }
    
    /// <summary>
    /// Average, Count, Max, Min and Sum each have their own flag and can be checked independently.
    /// </summary>
    class StatusBarFuncAverageCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Average;
        }
    }

    class StatusBarFuncCountCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Count;
        }
    }

    class StatusBarFuncMaxCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Max;
        }
    }

    class StatusBarFuncMinCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Min;
        }
    }

    class StatusBarFuncSumCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Sum;
        }
    }

    class StatusBarViewCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.ViewMode;
        }
    }

    /// <summary>
    /// ZoomSlider and Zoom are separate keys, so the slider and the zoom item are stored and
    /// toggled independently.
    /// </summary>
    class StatusBarZoomSliderCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.ZoomSlider;
        }
    }

    class StatusBarZoomCtxUpdater : StatusBarContextMenuUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Zoom;
        }
    }
}
