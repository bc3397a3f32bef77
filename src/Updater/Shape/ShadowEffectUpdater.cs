/*
 * Fills the shadow controls inside a Linear panel from the selection's shadow parameter set,
 * choosing the text or shape set through isTextTab. When no set comes back, the panel is marked
 * don't-care and the sub-panel is disabled. Otherwise the sub-panel is re-enabled and, when the
 * set ID is 0x8016, the color, alpha, blur, size, skew, distance and angle items are copied into a
 * color button and slider/spin pairs. A shadow type of 1, read from item 0xa001, disables the size
 * and skew pairs. The set is disposed on both paths that pass the ID check.
 */
namespace Hcl.Updater.Shape
{
    using HncParameterSetModule;
    using Hnc.Controls.Panels;
    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;
    using Hnc.Office.Util;

    internal class ShadowEffectUpdater : HclUpdater
    {
        /// <summary>
        /// When true, TXT_SHADOW_EFFECT is read instead of SHAPE_SHADOW_EFFECT.
        /// TextShadowEffectUpdater sets it in its constructor, before any update runs.
        /// </summary>
        protected bool isTextTab = false;

        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            HclAppModule.UIHelper helper;
            if (widget == null)
            {
                return;
            }
            Linear linear = widget as Linear;
            if (linear == null)
            {
                return;
            }
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return;
            }
            helper = current.GetUIHelper();
            if (helper == null)
            {
                return;
            }
            HclAppModule.ParameterType shadowParSetID;
            if (this.isTextTab)
            {
                shadowParSetID = HclAppModule.ParameterType.TXT_SHADOW_EFFECT;
            }
            else
            {
                shadowParSetID = HclAppModule.ParameterType.SHAPE_SHADOW_EFFECT;
            }
            HncParameterSetModule.HncParameterSet effectSet = helper.GetEffectSet(shadowParSetID);
            // A null set means there is no shadow data. The don't-care marking and sub-panel
            // disable apply only when the layout has that sub-panel, and the method stops here
            // either way.
            if (effectSet == null)
            {
                if (widget.Find("IDC_ShadowEffectSubPanel", true) != null)
                {
                    DonCareMaker.Set(widget);
                    Hnc.Controls.Widgets.Widget disabledPanel = widget.Find("IDC_ShadowEffectSubPanel", true) as Hnc.Controls.Widgets.Widget;
                    disabledPanel.IsEnabled = false;
                }
                return;
            }
            // The sub-panel is re-enabled on each successful read, because a previous update with
            // no set may have disabled it.
            if (widget.Find("IDC_ShadowEffectSubPanel", true) != null)
            {
                Hnc.Controls.Widgets.Widget subPanel = widget.Find("IDC_ShadowEffectSubPanel", true) as Hnc.Controls.Widgets.Widget;
                subPanel.IsEnabled = true;
            }
            // Any other set ID causes the set to be released and all controls to be left as they
            // were.
            if (effectSet.GetSetID() != 0x8016)
            {
                effectSet.Dispose();
                return;
            }
            // Defaults to 0 when item 0xa001 is missing, which keeps size and skew from being
            // disabled below. Only the value 1 changes anything in this method.
            int shadowType = 0;
            if (effectSet.ItemExist(0xa001))
            {
                shadowType = effectSet.GetUInt(0xa001);
            }
            Hnc.Controls.Widgets.ColorButton button = linear.Find("IDC_ShadowColorButton", true) as Hnc.Controls.Widgets.ColorButton;
            if (button != null)
            {
                // Color item 0xa003 is a nested set converted to color info. The nested set is
                // disposed immediately, because only the converted info is kept.
                if (effectSet.ItemExist(0xa003))
                {
                    HncParameterSetModule.HncParameterSet colorSet = effectSet.GetItemSet(0xa003);
                    Hnc.Controls.Widgets.ColorInfo info = ParameterSetUtil.ToColorInfo(colorSet);
                    colorSet.Dispose();
                    colorSet = null;
                    // The color-scheme set, when present, is converted, disposed and attached to
                    // the color info. Otherwise ColorSchemeRef is set to null before the info
                    // reaches the button.
                    HncParameterSetModule.HncParameterSet schemeSet = helper.GetParameterSet(HclAppModule.ParameterType.COLORSCHEME, -1, -1);
                    Hnc.Controls.Widgets.ColorScheme scheme = null;
                    if (schemeSet != null)
                    {
                        scheme = ParameterSetUtil.ToColorScheme(schemeSet);
                        schemeSet.Dispose();
                        schemeSet = null;
                    }
                    info.ColorSchemeRef = scheme;
                    button.ColorInfo = info;
                }
                else
                {
                    // A missing color item clears the button instead of marking it don't-care.
                    button.ColorInfo = null;
                }
            }
            Hnc.Controls.Widgets.Slider alphaSlider = linear.Find("IDC_ShadowAlphaSlider", true) as Hnc.Controls.Widgets.Slider;
            if (alphaSlider != null)
            {
                if (effectSet.ItemExist(0xa002))
                {
                    // Alpha is a fraction shown as a percentage: 0.25 becomes 25.
                    alphaSlider.Value = effectSet.GetFloat(0xa002) * 100f;
                }
                else
                {
                    alphaSlider.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Spin alphaSpin = linear.Find("IDC_ShadowAlphaSpin", true) as Hnc.Controls.Widgets.Spin;
            // The spin reads the same alpha item as the slider and is filled independently of it.
            if (alphaSpin != null)
            {
                if (effectSet.ItemExist(0xa002))
                {
                    alphaSpin.Value = effectSet.GetFloat(0xa002) * 100f;
                }
                else
                {
                    alphaSpin.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Slider blurSlider = linear.Find("IDC_ShadowBlurSlider", true) as Hnc.Controls.Widgets.Slider;
            if (blurSlider != null)
            {
                // Blur is shown unscaled, and so are skew, distance and angle.
                if (effectSet.ItemExist(0xa004))
                {
                    blurSlider.Value = effectSet.GetFloat(0xa004);
                }
                else
                {
                    blurSlider.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Spin blurSpin = linear.Find("IDC_ShadowBlurSpin", true) as Hnc.Controls.Widgets.Spin;
            if (blurSpin != null)
            {
                if (effectSet.ItemExist(0xa004))
                {
                    blurSpin.Value = effectSet.GetFloat(0xa004);
                }
                else
                {
                    blurSpin.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Slider sizeSlider = linear.Find("IDC_ShadowSizeSlider", true) as Hnc.Controls.Widgets.Slider;
            if (sizeSlider != null)
            {
                // With shadow type 1, the control is disabled and its value left untouched. For
                // any other type with the item present, the control is enabled before its value is
                // written. With the item missing, it is only marked don't-care.
                if (shadowType == 1)
                {
                    sizeSlider.IsEnabled = false;
                }
                else if (effectSet.ItemExist(0xa00a))
                {
                    sizeSlider.IsEnabled = true;
                    // Size is scaled by 100: 1.0 shows as 100.
                    sizeSlider.Value = effectSet.GetFloat(0xa00a) * 100f;
                }
                else
                {
                    sizeSlider.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Spin sizeSpin = linear.Find("IDC_ShadowSizeSpin", true) as Hnc.Controls.Widgets.Spin;
            if (sizeSpin != null)
            {
                // The spin follows the same shadow-type rule as the size slider.
                if (shadowType == 1)
                {
                    sizeSpin.IsEnabled = false;
                }
                else if (effectSet.ItemExist(0xa00a))
                {
                    sizeSpin.IsEnabled = true;
                    sizeSpin.Value = effectSet.GetFloat(0xa00a) * 100f;
                }
                else
                {
                    sizeSpin.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Slider skewSlider = linear.Find("IDC_ShadowSkewSlider", true) as Hnc.Controls.Widgets.Slider;
            if (skewSlider != null)
            {
                // Skew follows the same type-1 rule as size but is shown unscaled.
                if (shadowType == 1)
                {
                    skewSlider.IsEnabled = false;
                }
                else if (effectSet.ItemExist(0xa008))
                {
                    skewSlider.IsEnabled = true;
                    skewSlider.Value = effectSet.GetFloat(0xa008);
                }
                else
                {
                    skewSlider.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Spin skewSpin = linear.Find("IDC_ShadowSkewSpin", true) as Hnc.Controls.Widgets.Spin;
            if (skewSpin != null)
            {
                if (shadowType == 1)
                {
                    skewSpin.IsEnabled = false;
                }
                else if (effectSet.ItemExist(0xa008))
                {
                    skewSpin.IsEnabled = true;
                    skewSpin.Value = effectSet.GetFloat(0xa008);
                }
                else
                {
                    skewSpin.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Slider distanceSlider = linear.Find("IDC_ShadowDistanceSlider", true) as Hnc.Controls.Widgets.Slider;
            if (distanceSlider != null)
            {
                if (effectSet.ItemExist(0xa006))
                {
                    // Distance comes from item 0xa006 and is passed through unchanged.
                    distanceSlider.Value = effectSet.GetFloat(0xa006);
                }
                else
                {
                    distanceSlider.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Spin distanceSpin = linear.Find("IDC_ShadowDistanceSpin", true) as Hnc.Controls.Widgets.Spin;
            if (distanceSpin != null)
            {
                if (effectSet.ItemExist(0xa006))
                {
                    distanceSpin.Value = effectSet.GetFloat(0xa006);
                }
                else
                {
                    distanceSpin.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Slider angleSlider = linear.Find("IDC_ShadowAngleSlider", true) as Hnc.Controls.Widgets.Slider;
            if (angleSlider != null)
            {
                if (effectSet.ItemExist(0xa005))
                {
                    // Angle comes from item 0xa005 and is passed through unchanged.
                    angleSlider.Value = effectSet.GetFloat(0xa005);
                }
                else
                {
                    angleSlider.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Spin angleSpin = linear.Find("IDC_ShadowAngleSpin", true) as Hnc.Controls.Widgets.Spin;
            if (angleSpin != null)
            {
                if (effectSet.ItemExist(0xa005))
                {
                    angleSpin.Value = effectSet.GetFloat(0xa005);
                }
                else
                {
                    angleSpin.IsDontCare = true;
                }
            }
            // The set is released after the last control has been filled.
            effectSet.Dispose();
        }
    }
}
