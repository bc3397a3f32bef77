/*
 * Shows the image effect settings of the current frame's selection in the picture panels. One
 * updater marks which recolor button is checked. Two others return brightness and contrast as
 * percentages for number-edit controls. Each path starts from the current frame in HclApp, asks
 * its UIHelper for the image effect parameter set, and stops early when the frame, the helper or
 * the set is missing. Nested item sets obtained with GetItemSet are disposed after they are read.
 * The top-level set is released only by setting its local to null. The last three updaters declare
 * no members of their own.
 */
using Hnc.Controls.Panels;
using Hnc.Controls.Widgets;
using HncParameterSetModule;
using Hnc.Office.Util;
using HclAppModule;

namespace Hcl.Updater.Shape
{
    // 重新着色视图
    class PictureRecolorPanelUpdater : HclUpdater
    {
        // 重新着色效果
        protected HncParameterSet GetParameterSet()
        {
            // Returns null when no frame is current or the frame has no UI helper, so a caller
            // must null-check the result before reading items.
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return null;
            }

            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
            {
                return null;
            }

            return helper.GetImageEffectSet();
        }

        // 重新着色按钮
        protected override void OnUpdate(Widget widget, int flag)
        {
            // A null widget, or one that is not a Panel, leaves every button untouched, because
            // the recolor buttons are reached only through the panel's Find method.
            if (widget == null)
            {
                return;
            }

            Panel pnl = widget as Panel;
            if (pnl == null)
            {
                return;
            }
            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            // The helper is needed later for the sepia test. The effect set itself comes from
            // GetParameterSet, which repeats this frame and helper lookup.
            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            // Stays 0 when there is no effect set or the set holds no recolor item. Each button's
            // checked state then depends on whether its effect constant equals 0.
            int effectType = 0;
            HncParameterSet paraSet = GetParameterSet();
            if (paraSet != null && paraSet.ItemExist(HclConstDefine.HCL_PID_ImageEffect_Recolor))
            {
                effectType = paraSet.GetUInt(HclConstDefine.HCL_PID_ImageEffect_Recolor);
            }

            // 无
            Button btnNone = pnl.Find("IDC_None", true) as Button;
            // Every button's checked state is recomputed on each update, so a button that was
            // checked earlier is cleared once the recolor value no longer matches it.
            btnNone.IsChecked = (effectType == HclConstDefine.HCL_IRT_NoEffect);

            // 灰度
            Button btnGrayScale = pnl.Find("IDC_Grayscale", true) as Button;
            btnGrayScale.IsChecked = (effectType == HclConstDefine.HCL_IRT_GrayScale);

            // 黑白
            Button btnBlackWhite = pnl.Find("IDC_BlackOrWhite", true) as Button;
            btnBlackWhite.IsChecked = (effectType == 4);

            // Sepia and the duotone case share the monochrome effect type. They are told apart
            // only by asking the UI helper whether the nested color set is sepia, and that nested
            // set is disposed right after the test.
            bool isSepia = false;
            if (effectType == HclConstDefine.HCL_IRT_Monochrome &&
                paraSet != null && paraSet.ItemExist(HclConstDefine.HCL_PID_ImageEffect_Color))
            {
                HncParameterSet colorParaSet = paraSet.GetItemSet(HclConstDefine.HCL_PID_ImageEffect_Color);
                isSepia = uiHelper.IsSepia(colorParaSet);
                colorParaSet.Dispose();
                colorParaSet = null;
            }

            // Checked only for a monochrome effect whose color set was judged sepia. If the color
            // item is absent, isSepia stays false and this button stays unchecked.
            Button btnSepia = pnl.Find("IDC_Sepia", true) as Button;
            btnSepia.IsChecked = (effectType == HclConstDefine.HCL_IRT_Monochrome && isSepia);
            // The duotone button is updated only when Find returns it. It takes the monochrome
            // case that is not sepia, which includes a monochrome set with no color item at all.
            if (null != pnl.Find("IDC_RecolorDuotone", true))
            {
                Button btnRecolorDuotone = pnl.Find("IDC_RecolorDuotone", true) as Button;
                btnRecolorDuotone.IsChecked = (effectType == HclConstDefine.HCL_IRT_Monochrome && !isSepia);
            }

            paraSet = null;
        }
    }

    // 亮度
    class PictureBrightnessUpdater : HclNumberEditableUpdater
    {
        /// <summary>
        /// Returns a flag and a value. The result is false with 0 when there is no frame, helper or
        /// effect set, or when the brightness sub-set lacks its brightness item. It is true with 0
        /// when the effect set has no brightness sub-set or GetItemSet returns null. Otherwise it
        /// is true with the stored brightness times 100.
        /// </summary>
        protected override System.Collections.Generic.KeyValuePair<bool, float> OnGetValue()
        {
            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return new System.Collections.Generic.KeyValuePair<bool, float>(false, 0);
            }

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return new System.Collections.Generic.KeyValuePair<bool, float>(false, 0);
            }

            HncParameterSet paraSet = uiHelper.GetImageEffectSet();
            if (paraSet == null)
            {
                return new System.Collections.Generic.KeyValuePair<bool, float>(false, 0);
            }
            if (!paraSet.ItemExist(HclConstDefine.HCL_PID_ImageEffect_Brightness))
            {
                paraSet = null;
                return new System.Collections.Generic.KeyValuePair<bool, float>(true, 0);
            }

            // The brightness settings sit in a nested set under the brightness item of the effect
            // set.
            HncParameterSet brightnessParaSet = paraSet.GetItemSet(HclConstDefine.HCL_PID_ImageEffect_Brightness);
            if (brightnessParaSet == null)
            {
                paraSet = null;
                return new System.Collections.Generic.KeyValuePair<bool, float>(true, 0);
            }
            if (!brightnessParaSet.ItemExist(HclConstDefine.HCL_PID_ImageEffect_Brightness_Brightness))
            {
                brightnessParaSet.Dispose();
                brightnessParaSet = null;
                paraSet = null;

                return new System.Collections.Generic.KeyValuePair<bool, float>(false, 0);
            }

            // The stored value is scaled by 100 for display. For example, a stored 0.25 becomes 25
            // and a stored -0.4 becomes -40.
            float currentValue = brightnessParaSet.GetFloat(HclConstDefine.HCL_PID_ImageEffect_Brightness_Brightness) * 100;
            // The nested set is disposed once its value is read. The outer set is only released by
            // dropping the reference.
            brightnessParaSet.Dispose();
            brightnessParaSet = null;
            paraSet = null;

            return new System.Collections.Generic.KeyValuePair<bool, float>(true, currentValue);
        }
    }

    // 对比度
    class PictureContrastUpdater : HclNumberEditableUpdater
    {
        /// <summary>
        /// Uses the same flag rules and early returns as the brightness updater. It reads the
        /// contrast item from the nested set taken under the brightness item ID.
        /// </summary>
        protected override System.Collections.Generic.KeyValuePair<bool, float> OnGetValue()
        {
            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return new System.Collections.Generic.KeyValuePair<bool, float>(false, 0);
            }

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return new System.Collections.Generic.KeyValuePair<bool, float>(false, 0);
            }

            HncParameterSet paraSet = uiHelper.GetImageEffectSet();
            if (paraSet == null)
            {
                return new System.Collections.Generic.KeyValuePair<bool, float>(false, 0);
            }
            if (!paraSet.ItemExist(HclConstDefine.HCL_PID_ImageEffect_Brightness))
            {
                paraSet = null;
                return new System.Collections.Generic.KeyValuePair<bool, float>(true, 0);
            }

            HncParameterSet contrastParaSet = paraSet.GetItemSet(HclConstDefine.HCL_PID_ImageEffect_Brightness);
            if (contrastParaSet == null)
            {
                paraSet = null;
                return new System.Collections.Generic.KeyValuePair<bool, float>(true, 0);
            }
            if (!contrastParaSet.ItemExist(HclConstDefine.HCL_PID_ImageEffect_Brightness_Contrast))
            {
                contrastParaSet.Dispose();
                contrastParaSet = null;
                paraSet = null;

                return new System.Collections.Generic.KeyValuePair<bool, float>(false, 0);
            }

            // Scaled by 100 like brightness, so a stored -0.5 is returned as -50.
            float currentValue = contrastParaSet.GetFloat(HclConstDefine.HCL_PID_ImageEffect_Brightness_Contrast) * 100;
            contrastParaSet.Dispose();
            contrastParaSet = null;
            paraSet = null;

            return new System.Collections.Generic.KeyValuePair<bool, float>(true, currentValue);
        }
    }

    // 色温
    class PictureColorTemperatureUpdater : HclNumberEditableUpdater
    {
    }

    // 锐化/柔化
    class PictureSharpenSoftenUpdater : HclNumberEditableUpdater
    {
    }

    // 饱和度
    class PictureColorSaturationUpdater : HclNumberEditableUpdater
    {
    }
}
