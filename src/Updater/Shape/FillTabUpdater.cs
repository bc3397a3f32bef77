/*
 * Keeps a Tab widget in step with the current selection's brush type. The brush type is used as a
 * tab page index, both to reveal that page and to select it, and -1 clears the selection.
 * GetBrushType is virtual, so a subclass can feed a different brush type through the same OnUpdate
 * path.
 */
namespace Hcl.Updater.Shape
{
    using static Hnc.Controls.AttrType;
    using Hnc.Controls.Widgets;
    using Hnc.Controls.Views;

    internal class FillTabUpdater : HclUpdater
    {
        /// <summary>
        /// Returns -1 when there is no current frame or no UI helper. OnUpdate then takes its
        /// clear-selection branch and never indexes a page.
        /// </summary>
        protected virtual int GetBrushType()
        {
            HclAppModule.UIHelper helper;
            HclFrame current = HclApp.Instance.Current;
            return ((current == null) ? -1 : (((helper = current.GetUIHelper()) == null) ? -1 : helper.GetBrushType()));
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
                            int brushType = this.GetBrushType();
                            // A value of -1 deselects every page. Children is never indexed with a
                            // negative value.
                            if (brushType == -1)
                            {
                                tab.SelectedIndex = -1;
                            }
                            else
                            {
                                // The brush type is used directly as a child index: for example, 2
                                // reveals the third page and later selects it. The value must stay
                                // below Children.Count.
                                tab.Children[brushType].Visibility = Visibility.Visible;
                                // When there are exactly seven pages, the page at index 5 is
                                // collapsed. This runs after the reveal above, so it takes
                                // precedence when the brush type is 5.
                                if (tab.Children.Count == 7)
                                {
                                    tab.Children[5].Visibility = Visibility.Collapsed;
                                }

                                // The auto-color page is visible only while GetSelectedChartForm
                                // returns something other than -1. If the page is not found, it is
                                // left alone.
                                TabItem item = tab.Find("IDC_AutoColorTabItem", false) as TabItem;
                                int theChart = helper.GetSelectedChartForm();
                                if (item != null)
                                {
                                    item.Visibility = (theChart == -1) ? Visibility.Collapsed : Visibility.Visible;
                                }

                                // Selection comes last, after every visibility change has been
                                // applied.
                                tab.SelectedIndex = brushType;
                            }
                        }
                    }
                }
            }
        }
    }
}
