/*
 * Defines five status-bar context-menu actors, each overriding only GetContextId to return one
 * HclStatusbarManager.Id (Min, Sum, ViewMode, ZoomSlider or Zoom). All other behaviour is
 * inherited from HclStatusBarContextMenuActor, so a new status-bar field needs only another
 * subclass returning its own Id.
 */
using Hnc.Controls;
using Hnc.Controls.Panels;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using System.Windows;
using Hcl;

namespace Hcl.Actor.StatusBar
{
    /// <summary>
    /// Status-bar context menu entry for the Min field; the base actor toggles the visibility of
    /// the status-bar item that GetContextId names.
    /// </summary>
    internal class StatusBarFuncMinCtxActor : HclStatusBarContextMenuActor
    {
        #region 재정의 함수

        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Min;
        }

        #endregion
    }
    /// <summary>
    /// Context-menu entry bound to HclStatusbarManager.Id.Sum.
    /// </summary>
    internal class StatusBarFuncSumCtxActor : HclStatusBarContextMenuActor
    {
        #region 재정의 함수

        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Sum;
        }

        #endregion
    }

    internal class StatusBarViewCtxActor : HclStatusBarContextMenuActor
    {
        #region 재정의 함수

        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.ViewMode;
        }

        #endregion
    }

    internal class StatusBarZoomSliderCtxActor : HclStatusBarContextMenuActor
    {
        #region 재정의 함수

        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.ZoomSlider;
        }

        #endregion
    }

    /// <summary>
    /// Zoom and ZoomSlider are separate ids, so the zoom value and the slider are two distinct menu
    /// entries.
    /// </summary>
    internal class StatusBarZoomCtxActor : HclStatusBarContextMenuActor
    {
        #region 재정의 함수

        protected override HclStatusbarManager.Id GetContextId()
        {
            return HclStatusbarManager.Id.Zoom;
        }

        #endregion
    }
}
