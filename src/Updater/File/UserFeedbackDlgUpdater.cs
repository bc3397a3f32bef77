/*
 * On becoming visible, runs the base handling, then collapses the widget if the framework option
 * "TFOffice" is set and shows it otherwise.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using static Hnc.Controls.AttrType;

namespace Hcl.Updater.File
{
    class UserFeedbackDlgUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            base.OnVisible(widget);
            widget.Visibility = widget.Engine.Framework.IsOption("TFOffice") ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
