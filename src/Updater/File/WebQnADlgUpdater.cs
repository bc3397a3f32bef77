/*
 * After the base OnVisible handling, sets the widget collapsed when the "TFOffice" framework
 * option is on and visible when it is off.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using static Hnc.Controls.AttrType;

namespace Hcl.Updater.File
{
    class WebQnADlgUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            base.OnVisible(widget);
			widget.Visibility = widget.Engine.Framework.IsOption("TFOffice") ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
