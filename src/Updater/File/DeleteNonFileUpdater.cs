/*
 * Enables the clear-recent-documents command only when there is at least one recent file entry to
 * clear.
 */
namespace Hcl.Updater.File
{
    using System.IO;
    using static Hnc.Controls.AttrType;
    using Hnc.Controls.Widgets;

    /// <summary>
    /// 최근 문서 목록 지우기를 업데이트하는 업데이터.
    /// </summary>
    internal class DeleteNonFileUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null && widget is MenuItemBase)
                return;

            var useOtherAppRecentFileList = widget.Engine.FrameSite.UseOtherAppRecentFileList;
            // With the other-app setting on, the list is fetched with a null filter; otherwise
            // only entries for this application's name are counted.
            int count = useOtherAppRecentFileList ? widget.Engine.RecentManager.GetRecentFileListInfos(null).Count :
                widget.Engine.RecentManager.GetRecentFileListInfos(widget.Engine.PathManager.AppName).Count;
            widget.IsEnabled = (count > 0) ? true : false;
        }
    }
}
