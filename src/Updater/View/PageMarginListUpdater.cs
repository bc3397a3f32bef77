/*
 * Rebuilds the page margin list on every update. The list is cleared first, then up to four preset
 * descriptions from the UI helper are added with the image at the same position in the
 * IDD_PageMarin data source, skipping empty ones. When the current margin index is -1 a custom
 * entry is appended and selected; otherwise that index is selected, shifted down by one if fewer
 * than four presets were added.
 */
using System.Collections.Generic;

using Hnc.Controls.Widgets;
using Hnc.Controls;
using Hnc.Controls.Views;
using HclAppModule;

namespace Hcl.Updater.View
{
    class PageMarginListUpdater : HclUpdater
    {
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            HclFrame curFrame = HclApp.Instance.Current;
            if (curFrame == null)
                return;

            UIHelper helper = curFrame.GetUIHelper();
            if (null == helper)
                return;

            if (null == widget || !(widget is List))
                return;

            List list = widget as List;
            // Clearing happens before the data source check, so a missing or empty data source
            // leaves the list empty.
            list.RemoveAll();

            int desc_count = 4;
            DataSource data = HclApp.Instance.FrameEngine.DataSourceManager.GetAt("IDD_PageMarin");
            if (null == data || data.Count == 0)
                return;

            //desc add리스트
            string desc = null;
            for( int i = 0; i < desc_count; i++ )
            {
                desc = helper.GetPageMarginDesc(i);
                if(!string.IsNullOrEmpty(desc))
                    list.AddItem(new Hnc.Controls.Data(desc, data.GetAt(i).Image, null));
            }

            int index = helper.GetCurrentPageMarginIndex();            
            if (index == -1)
            {
                desc = helper.GetPageMarginDesc(index);
                list.AddItem(new Hnc.Controls.Data(desc, data.GetAt(0).Image, null));
                // Position 4 is the custom entry appended just above when all four presets were
                // added; it uses image 0 and the description for index -1.
                list.SelectedIndex = desc_count;
                return;
            }

            // For example, if one preset description was empty only three items exist, so a
            // current index of 3 selects position 2.
            index = (list.ItemsCount >= desc_count) ? index : (index - 1); //CustomPageMargin 중복 방지 
            list.SelectedIndex = index; 
        }
    }
}
