/*
 * Enables the internet dictionary button whenever an update reaches it; any widget that is not a
 * Button is left untouched.
 */
namespace Hcl.Updater.DicSearch
{
    using Hnc.Controls.Widgets;
    using Hnc.Controls.Native;
    using Hnc.Controls.Views;
    using static Hnc.Controls.AttrType;
    using Hnc.Office.Controls.Widgets;

    /// <summary>
    /// 인터넷 사전 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class InternetDicUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (!(widget is Button))
                return;

            Button pButtonInternetDic = widget as Button;
            if (pButtonInternetDic == null)
                return;

            // Set unconditionally, with no check of the frame or the dictionary state.
            pButtonInternetDic.IsEnabled = true;
        }
    }
}
