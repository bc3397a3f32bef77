/*
 * A checkable updater whose OnVisible, after the base call, collapses the widget under framework
 * option "TFOffice" and otherwise makes it visible.
 */
using Hnc.Controls.Widgets;
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using static Hnc.Controls.AttrType;

namespace Hcl.Updater.Format
{
	class FontUnderlineTopDoubleUpdater : HclCheckableUpdater
	{
        protected override void OnVisible(Widget widget)
        {
            base.OnVisible(widget);
            widget.Visibility = widget.Engine.Framework.IsOption("TFOffice") ? Visibility.Collapsed : Visibility.Visible;
        }
	}
}
