/*
 * Fills the paper size list from the UI helper's paper infos. Items are rebuilt only when the list
 * is empty or the helper reports recount, and each rebuild also refills the shared PaperNumberList
 * so its entries line up index for index with the list items. The selection is then set to the
 * position of the paper whose number equals the current paper number, or -1 when none does.
 */
using System.Collections.Generic;
using System.Text;

using Hnc.Controls.Widgets;
using Hnc.Controls;
using Hnc.Controls.Views;
using HclAppModule;

namespace Hcl.Updater.View
{
    class PaperSizeListUpdater : HclUpdater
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
            bool recount = false;
            int curPaperNumber = 0;
            // GetPaperInfos also fills recount and curPaperNumber through the ref arguments.
            List<PaperInfo> PaperInfoList = helper.GetPaperInfos(ref recount, ref curPaperNumber);
            if (null == PaperInfoList)
                return;

            // A non-empty list with recount false keeps its items; only the selection below is
            // refreshed.
            if (list.ItemsCount == 0 || recount)
            {
                list.RemoveAll();
                Define.HclPageDef.PaperNumberList.list.Clear();
                DataSource data = HclApp.Instance.FrameEngine.DataSourceManager.GetAt("IDD_PaperSize");
                if (null == data || data.Count == 0)
                    return;

                StringBuilder itemText = new StringBuilder();
                float width_cm = 0;

                float height_cm = 0;
                for (int i = 0; i < PaperInfoList.Count; i++)
                {
                    itemText.Clear();

                    width_cm = Hnc.Office.Util.UnitConverter.LogicalToCm(System.Convert.ToSingle(PaperInfoList[i].size.Width), 7200);
                    height_cm = Hnc.Office.Util.UnitConverter.LogicalToCm(System.Convert.ToSingle(PaperInfoList[i].size.Height), 7200);
                    // Sizes are converted from logical units with 7200 as the second argument and
                    // shown with two decimals, so a width of 20.999 cm reads 21.00 cm on the line
                    // below the paper name.
                    itemText.AppendFormat("{0}\n{1} cm x {2} cm", PaperInfoList[i].name, string.Format("{0:F2}", System.Math.Round(width_cm, 2)), string.Format("{0:F2}", System.Math.Round(height_cm, 2)));

                    // The image is chosen by paper number through GetPaperSizeImageIndex, not by
                    // list position.
                    list.AddItem(new Hnc.Controls.Data(itemText.ToString(), data.GetAt(Define.HclPageDef.PaperSizeImageUtil.GetPaperSizeImageIndex(PaperInfoList[i].number)).Image, null));
                    Define.HclPageDef.PaperNumberList.list.Add(PaperInfoList[i].number);
                }
            }

            int selectedIndex = -1;
            // The loop does not stop at a match, so with duplicate numbers the last one is
            // selected.
            for (int i = 0; i < PaperInfoList.Count; i++)
            {
                if (PaperInfoList[i].number == curPaperNumber)
                    selectedIndex = i;
            }

            list.SelectedIndex = selectedIndex;
		}
	}
}
