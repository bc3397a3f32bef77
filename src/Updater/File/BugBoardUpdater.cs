/*
 * Shows the widget on each update when the framework option "EnableBugBoard" is set and collapses
 * it otherwise, so the option is rechecked on every refresh.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using static Hnc.Controls.AttrType;

namespace Hcl.Updater.File
{
    class BugBoardUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget.Engine.Framework.IsOption("EnableBugBoard"))
            {
                widget.Visibility = Visibility.Visible;
            }
            else
            {
                widget.Visibility = Visibility.Collapsed;
            }
        }
    }
}
