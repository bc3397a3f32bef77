/*
 * Fills the four crop-edge spins of a picture crop grid from the current frame's transformation
 * parameter set. It needs a Grid widget, a frame, a UIHelper and the set. Items 40970 and 40971
 * must both be present before any spin is updated.
 */
using HclAppModule;
using Hnc.Controls.Panels;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hnc.Office.Util;
using HncParameterSetModule;

namespace Hcl.Updater.Shape
{
    class PictureCropGridUpdater : HclUpdater
    {
        /// <summary>
        /// Returns without change if the widget is not a Grid or there is no frame, helper or
        /// transformation set.
        /// </summary>
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            Grid pictureCropGrid = widget as Grid;
            if (pictureCropGrid == null)
                return;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            HncParameterSet transformSet = uiHelper.GetTransformationSet();
            if (transformSet == null)
                return;

            const int PICC_ITEM_LINE = 40970;
            const int PICC_ITEM_WITH = 40971;

            // If either required item is missing, the whole grid is marked through
            // DonCareMaker.Set and no spin is touched.
            if (!transformSet.ItemExist(PICC_ITEM_LINE))
            {
                DonCareMaker.Set(pictureCropGrid);
                transformSet = null;
                return;
            }

            if (!transformSet.ItemExist(PICC_ITEM_WITH))
            {
                DonCareMaker.Set(pictureCropGrid);
                transformSet = null;
                return;
            }

            transformSet.GetFloat(PICC_ITEM_LINE);
            transformSet.GetFloat(PICC_ITEM_WITH);

            const int PICC_ITEM_ALLLEFT = 40972;
            const int PICC_ITEM_ALLTOP = 40973;
            const int PICC_ITEM_ALLRIGHT = 40974;
            const int PICC_ITEM_ALLBOTTOM = 40975;     

            // Each spin is found by id with a recursive search. It gets a value only when both the
            // spin and its item exist; otherwise it keeps whatever it showed before.
            Spin allleft = pictureCropGrid.Find("IDC_Left", true) as Spin;
            if (allleft != null)
            {
                if (transformSet.ItemExist(PICC_ITEM_ALLLEFT))
                {
                    float allleftValue = transformSet.GetFloat(PICC_ITEM_ALLLEFT);
                    allleft.Value = allleftValue;
                }                    
            }

            Spin alltop = pictureCropGrid.Find("IDC_Top", true) as Spin;
            if (alltop != null)
            {
                if (transformSet.ItemExist(PICC_ITEM_ALLTOP))
                {
                    float alltopValue = transformSet.GetFloat(PICC_ITEM_ALLTOP);
                    alltop.Value = alltopValue;
                }                    
            }

            Spin allright = pictureCropGrid.Find("IDC_Right", true) as Spin;
            if (allright != null)
            {
                if (transformSet.ItemExist(PICC_ITEM_ALLRIGHT))
                {
                    float allrightValue = transformSet.GetFloat(PICC_ITEM_ALLRIGHT);
                    allright.Value = allrightValue;
                }                    
            }

            Spin allbottom = pictureCropGrid.Find("IDC_Bottom", true) as Spin;
            if (allbottom != null)
            {
                if (transformSet.ItemExist(PICC_ITEM_ALLBOTTOM))
                {
                    float allbtmValue = transformSet.GetFloat(PICC_ITEM_ALLBOTTOM);
                    allbottom.Value = allbtmValue;
                }          
            }

            transformSet = null;
            return;
        }
    }
}
