// Stand-in for the maker's utilities (Hnc.Util): the help tool tip of a widget.
namespace Hnc.Util
{
    public static partial class HelpToolTipUtil
    {
        public static void SetHelpToolTip(Hnc.Controls.Widgets.Widget widget, string title, string description)
        {
            Hnc.Controls.Widgets.Button button = widget as Hnc.Controls.Widgets.Button;
            if (button != null) button.ToolTip = title;
        }
    }
}
