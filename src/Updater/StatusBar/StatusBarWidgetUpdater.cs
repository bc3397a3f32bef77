/*
 * Shows or hides status bar widgets according to the visibility flags held by the current frame's
 * HclStatusbarManager. The base class applies a flag only to a button, label, slider or progress
 * widget whose container is the status bar. The text variant also collapses a visible widget whose
 * text is empty. Each concrete class binds one Id.
 */
using System;
using Hnc.Office.Util;
using Hnc.Controls;
using Hnc.Controls.Widgets;

namespace Hcl.Updater.StatusBar
{
    abstract class StatusBarWidgetUpdater : HclActionUpdater
    {
        protected abstract HclStatusbarManager.Id GetContextId();

        /// <summary>
        /// HclUpdater calls this after CheckEnableAndUpdate even for a disabled widget, so
        /// visibility follows the flag regardless of enablement.
        /// </summary>
        protected override void OnVisible(Widget widget)
        {
            // A widget outside the status bar keeps whatever visibility it already had.
            if (IsStatusBarWidget(widget) && HclApp.Instance.Current.StatusbarManager != null)
            {
                // The flag is read on each update, so a SetVisible change shows up on the next
                // update pass.
                widget.Visibility = HclApp.Instance.Current.StatusbarManager.GetVisible(GetContextId()) ? AttrType.Visibility_Visible : AttrType.Visibility_Collapsed;
            }
        }

        /// <summary>
        /// Only these four widget types are checked. Any other type returns false, even inside the
        /// status bar.
        /// </summary>
        protected bool IsStatusBarWidget(Widget widget)
        {
            Button button = widget as Button;
            if (button != null 
                && button.ContainerType == ContainerType.Statusbar)
            {
                return true;
            }

            Label label = widget as Label;
            if (label != null 
                && label.ContainerType == ContainerType.Statusbar)
            {
                return true;
            }
            
            Slider slider = widget as Slider;
            if (slider != null 
                && slider.ContainerType == ContainerType.Statusbar)
            {
                return true;
            }

            Progress progress = widget as Progress;
            if (progress != null
                && progress.ContainerType == ContainerType.Statusbar)
            {
                return true;
            }

            return false;
        }
    }

    abstract class StatusBarTextVisibleWidgetUpdater : StatusBarWidgetUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            base.OnVisible(widget);
            
            // A widget hidden by its flag stays hidden; the text check can only collapse a widget.
            if (widget.Visibility != AttrType.Visibility_Visible)
                return;

            ITextable textable = widget as ITextable;
            // Example: a KeyCaps widget with empty text is collapsed even though its flag is on.
            // It shows again on a later update once it has text, because the base first sets it
            // Visible. A widget that is not ITextable follows its flag alone.
            if (textable != null 
                && string.IsNullOrEmpty(textable.Text))
            {
                widget.Visibility = AttrType.Visibility_Collapsed;
            }
        }
    }
    
    /// <summary>
    /// CellMode uses the plain flag rule, so it stays shown even with empty text.
    /// </summary>
    class StatusBarCellModeUpdater : StatusBarWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.CellMode;
        }
    }

    class StatusBarKeyCapsUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.KeyCaps;
        }
    }

    class StatusBarKeyNumUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.KeyNum;
        }
    }

    class StatusBarKeyScrlUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.KeyScrl;
        }
    }

    class StatusBarSelEndUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.SelEnd;
        }
    }

    class StatusBarSelModeUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.SelMode;
        }
    }
    
    class StatusBarFuncAverageUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Average;
        }
    }

    class StatusBarFuncCountUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Count;
        }
    }

    class StatusBarFuncMaxUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Max;
        }
    }

    class StatusBarFuncMinUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Min;
        }
    }
    
    class StatusBarFuncSumUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Sum;
        }
    }
    
    /// <summary>
    /// The slider uses Id.ZoomSlider together with the text rule.
    /// </summary>
    class StatusBarSliderUpdater : StatusBarTextVisibleWidgetUpdater
    {
        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.ZoomSlider;
        }
    }
}
