/*
 * Hides the CCL dialog button with Gone whenever the framework has the "TFOffice" option set, and
 * makes it visible in all other configurations.
 */
namespace Hcl.Updater.File
{
    using System.Windows;
    using static Hnc.Controls.AttrType;
    using Hnc.Controls.Native;
    using Hnc.Controls.Widgets;

    /// <summary>
    /// CCL 정보 대화상자 버튼을 업데이트하는 업데이터.
    /// </summary>
    internal class InsertCCLDlgUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            widget.Visibility = widget.Engine.Framework.IsOption("TFOffice") ? Hnc.Controls.AttrType.Visibility.Gone : Hnc.Controls.AttrType.Visibility.Visible;
        }
    }
}
