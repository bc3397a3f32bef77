/*
 * Fills the dictionary-type combo box the first time an update finds it empty. It finds the search
 * result control in the current frame's workspace and gives it a dictionary manager if it has
 * none, styled with skin colors and fonts. It then asks that manager to build its dictionary list,
 * adds each name as a combo item and selects the first.
 */
namespace Hcl.Updater.DicSearch
{
    using System;
    using System.Text;
    using Hnc.Controls.Widgets;
    using Hnc.Controls.Native;
    using Hnc.Controls.Views;
    using System.Windows.Media;
    using static Hnc.Controls.AttrType;
    using Hnc.Office.Controls.Widgets;

    /// <summary>
    /// 사전의 종류 콤보박스를 업데이트하는 업데이터.
    /// </summary>
    internal class SelectDicUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (!(widget is Combo))
                return;

            Combo pComboDic = widget as Combo;
            if (pComboDic == null)
                return;

            // Later updates see a nonzero count and skip everything, so the list is loaded once.
            // If the control or the list is missing, the combo stays empty and the next update
            // tries again.
            if (pComboDic.ItemsCount == 0)
            {
                DicCtrl pDicCtrl = HclApp.FrameManager.CurrentFrame.WorkspaceManager.Find("IDC_DICCTRL_SearchResult", true) as DicCtrl;
                if (pDicCtrl == null)
                    return;

                // The manager is created and styled only when the control has none, so an existing
                // manager keeps its colors and fonts.
                if (pDicCtrl.DicManager == null)
                {
                    pDicCtrl.DicManager = HncOfficeModule.DicManagerProxy.GetInstance();
                    // Each skin entry is unboxed as a Color before it is passed on.
                    pDicCtrl.DicManager.SetEntryColor((Color)HclApp.SkinManager.Dic["DicEntry"]);
                    pDicCtrl.DicManager.SetAccidenceColor((Color)HclApp.SkinManager.Dic["DicAccidence"]);
                    pDicCtrl.DicManager.SetProundColor((Color)HclApp.SkinManager.Dic["DicPround"]);
                    pDicCtrl.DicManager.SetNormalColor((Color)HclApp.SkinManager.Dic["DicNormal"]);
                    pDicCtrl.DicManager.SetEmphasisColor((Color)HclApp.SkinManager.Dic["DicEmphasis"]);
                    pDicCtrl.DicManager.SetExpositionColor((Color)HclApp.SkinManager.Dic["DicExposition"]);
                    pDicCtrl.DicManager.SetGrammarColor((Color)HclApp.SkinManager.Dic["DicGrammar"]);
                    pDicCtrl.DicManager.SetAbbrevationColor((Color)HclApp.SkinManager.Dic["DicAbbrevation"]);
                    pDicCtrl.DicManager.SetChangeColor((Color)HclApp.SkinManager.Dic["DicChange"]);

                    FontFamily pFontFamily = null;
                    // The font comes from a string resource. When the resource is missing or names
                    // a family the font manager cannot resolve, "Segoe UI" is used instead.
                    String str = HclApp.StringManager.GetString("IDS_DicCtrlFont", false);
                    if (str != null)
                        pFontFamily = (HclApp.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).CultureFontManager.GetFontFamily(str);
                    if (str == null || pFontFamily == null)
                        pFontFamily = (HclApp.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).CultureFontManager.GetFontFamily("Segoe UI");
                    pDicCtrl.DicManager.SetFontFamily(pFontFamily);

                    // The base font uses the same lookup. pFontFamily is reassigned only when the
                    // resource exists, so the null check below is what falls back again.
                    str = HclApp.StringManager.GetString("IDS_DicCtrlBaseFont", false);
                    if (str != null)
                        pFontFamily = (HclApp.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).CultureFontManager.GetFontFamily(str);
                    if (str == null || pFontFamily == null)
                        pFontFamily = (HclApp.ControlEngine as Hnc.Office.Controls.OfficeControlEngine).CultureFontManager.GetFontFamily("Segoe UI");
                    pDicCtrl.DicManager.SetDicCtrlFontFamily(pFontFamily);
                }

                pDicCtrl.DicManager.CreateDicList();
                String[] strList = pDicCtrl.DicManager.GetDicList();

                if (strList == null)
                    return;

                foreach (String str in strList)
                {
                    pComboDic.AddItem(new Hnc.Controls.Data(str, null, null));
                }

                // The first name in the manager's list becomes the initial selection.
                pComboDic.SelectedIndex = 0;
            }
        }
    }
}
