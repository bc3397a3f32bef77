/*
 * Sets a checkable widget's checked state from item 0xa003 of the selection's non-visual property
 * set, read through NvPrUtil.GetCheck. If there is no frame or UI helper, the widget is left
 * untouched.
 */
namespace Hcl.Updater.Shape
{
    using HncParameterSetModule;
    using Hnc.Controls.Widgets;
    using Hnc.Office.Util;

    internal class LockAspectRatioUpdater : HclCheckableUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            HclAppModule.UIHelper helper;
            HclFrame current = HclApp.Instance.Current;
            if (current != null)
            {
                helper = current.GetUIHelper();
                if (helper != null)
                {
                    // Stays null when GetNvPrSet returns no set, so the widget receives null
                    // rather than true or false.
                    bool? isLocked;
                    isLocked = null;
                    HncParameterSetModule.HncParameterSet nvPrSet = helper.GetNvPrSet();
                    if (nvPrSet != null)
                    {
                        isLocked = NvPrUtil.GetCheck(nvPrSet, 0xa003);
                        // The set is disposed right after the value is read, because only the
                        // bool? is kept.
                        nvPrSet.Dispose();
                        nvPrSet = null;
                    }
                    (widget as ICheckable).IsChecked = isLocked;
                }
            }
        }
    }
}
