/*
 * Shows and enables the language selection button only under the "TFOffice" framework option, the
 * reverse of the CCL and KOGL buttons. Otherwise the button is removed and disabled.
 */
namespace Hcl.Updater.File
{
    using static Hnc.Controls.AttrType;
    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;

    /// <summary>
    /// 언어 선택 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class LanguageDlgUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            // The base visibility logic runs first, so the branch below overrides whatever it set.
            base.OnVisible(widget);

            View view = widget as View;
            if (view.Engine.Framework.IsOption("TFOffice"))
            {
                view.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                view.IsEnabled = true;
            }
            else
            {
                view.Visibility = Hnc.Controls.AttrType.Visibility.Gone;
                view.IsEnabled = false;
            }
        }
    }
}
