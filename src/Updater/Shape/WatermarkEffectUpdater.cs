/*
 * Checks a Check widget only when the current frame's image effect set holds a sub-effect set
 * whose brightness is 0.7 and whose contrast is -0.5, within small tolerances. A missing effect
 * set, sub-set or item unchecks the box instead. The sub-effect set is disposed on every path
 * after it is obtained non-null.
 */
using System;
using Hnc.Controls.Widgets;
using HncParameterSetModule;
using Hnc.Office.Util;
using HclAppModule;

namespace Hcl.Updater.Shape
{
    class WatermarkEffectUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            // A widget that is not a Check, or a missing frame or helper, returns with the box
            // unchanged. A missing effect set or item clears it.
            Hnc.Controls.Widgets.Check checkButton = widget as Hnc.Controls.Widgets.Check;
            if (checkButton == null)
            {
                return;
            }

            HclFrame frame = HclApp.Instance.Current;
            if(frame == null)
            {
                return;
            }

            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
            {
                return;
            }

            double fBrightness = 0;
            double fContrast = 0;

            HncParameterSet paraSetImgEffect = helper.GetImageEffectSet();
            if (paraSetImgEffect == null)
            {
                checkButton.IsChecked = false;
                return;
            }
            // Both the sub-effect set and its two items are required. Any gap unchecks the box
            // rather than leaving its old state.
            if(!paraSetImgEffect.ItemExist(HclAppModule.HclConstDefine.HCL_PID_ImageEffect_SubEffect))
            {
                checkButton.IsChecked = false;
                paraSetImgEffect = null;
                return;
            }

            HncParameterSet paraSetSubEffect = paraSetImgEffect.GetItemSet(HclAppModule.HclConstDefine.HCL_PID_ImageEffect_SubEffect);
            if (paraSetSubEffect == null)
            {
                checkButton.IsChecked = false;
                paraSetImgEffect = null;
                return;
            }
            if (!paraSetSubEffect.ItemExist(HclAppModule.HclConstDefine.HCL_PID_ImageEffect_Brightness_Brightness))
            {
                checkButton.IsChecked = false;
                paraSetSubEffect.Dispose();
                paraSetSubEffect = null;
                paraSetImgEffect = null;
                return;
            }
            if (!paraSetSubEffect.ItemExist(HclAppModule.HclConstDefine.HCL_PID_ImageEffect_Brightness_Contrast))
            {
                checkButton.IsChecked = false;
                paraSetSubEffect.Dispose();
                paraSetSubEffect = null;
                paraSetImgEffect = null;
                return;
            }

            // Both values are read with GetFloat and stored in doubles for the comparison below.
            fBrightness = paraSetSubEffect.GetFloat(HclConstDefine.HCL_PID_ImageEffect_Brightness_Brightness);
            fContrast = paraSetSubEffect.GetFloat(HclConstDefine.HCL_PID_ImageEffect_Brightness_Contrast);

            // Brightness must be within 0.0001 of 0.7 and contrast within 0.001 of -0.5. For
            // example, 0.70005 and -0.5004 check the box, while a brightness of 0.7002 does not.
            if (System.Math.Abs(fBrightness - 0.7) < 0.0001 && System.Math.Abs(fContrast - -0.5) < 0.001)
            {
                checkButton.IsChecked = true;
                paraSetSubEffect.Dispose();
                paraSetSubEffect = null;
                paraSetImgEffect = null;
                return;
            }
            else
            {
                checkButton.IsChecked = false;
                paraSetSubEffect.Dispose();
                paraSetSubEffect = null;
                paraSetImgEffect = null;
                return;
            }
        }
    }
}
