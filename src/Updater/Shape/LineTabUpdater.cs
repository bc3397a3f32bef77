/*
 * Keeps a Tab widget in step with the current selection's pen brush type, using that value both to
 * reveal and to select a page, and -1 to clear the selection. The line auto-color page is shown
 * only while a chart form is selected. GetPenBrushType is virtual, so a subclass can supply a
 * different brush type.
 */
namespace Hcl.Updater.Shape
{
    using static Hnc.Controls.AttrType;
    using Hnc.Controls.Widgets;
    using Hnc.Controls.Views;

    internal class LineTabUpdater : HclUpdater
    {
        /// <summary>
        /// OnUpdate calls this only after it has confirmed that the current frame and its UI helper
        /// exist.
        /// </summary>
        protected virtual int GetPenBrushType()
        {
            HclFrame current = HclApp.Instance.Current;
            HclAppModule.UIHelper helper = current.GetUIHelper();
            return helper.GetPenBrushType();
        }

        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            HclAppModule.UIHelper helper;
            if (widget != null)
            {
                Tab tab = widget as Tab;
                if (tab != null)
                {
                    HclFrame current = HclApp.Instance.Current;
                    if (current != null)
                    {
                        helper = current.GetUIHelper();
                        if (helper != null)
                        {
                            int penBrushType = this.GetPenBrushType();
                            // A value of -1 clears the tab selection instead of indexing a page.
                            if (penBrushType == -1)
                            {
                                tab.SelectedIndex = -1;
                            }
                            else
                            {
                                // The auto-color page is visible only when GetSelectedChartForm
                                // does not return -1. Its visibility is set before the brush page
                                // is revealed.
                                int theChart = helper.GetSelectedChartForm();
                                TabItem item = tab.Find("IDC_LineAutoColorTabItem", false) as TabItem;
                                if (item != null)
                                {
                                    item.Visibility = ((theChart == -1) ? Visibility.Collapsed : Visibility.Visible);
                                }
                                // The pen brush type is used directly as a child index, for
                                // example 1 reveals and selects the second page. It must be below
                                // Children.Count.
                                tab.Children[penBrushType].Visibility = Visibility.Visible;
                                tab.SelectedIndex = penBrushType;
                            }
                        }
                    }
                }
            }
        }
    }
}
