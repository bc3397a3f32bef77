/*
 * Enables the panel only when a new DicManagerProxy, after CreateDicList, returns a non-null
 * dictionary list. Otherwise the panel is disabled. A fresh proxy is built on every update.
 */
using Hnc.Controls.Widgets;
using HncOfficeModule;
namespace Hcl.Updater.DicSearch
{
    class SearchDicWSLinearUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            Hnc.Controls.Panels.Linear linear = widget as Hnc.Controls.Panels.Linear;
            bool bEnableLinear = true;
            //词库判断

            DicManagerProxy dicManagerProxy = new DicManagerProxy();
            dicManagerProxy.CreateDicList();
            if (dicManagerProxy.GetDicList() == null)
              bEnableLinear = false;

            linear.IsEnabled = bEnableLinear;
        }
    }
}
