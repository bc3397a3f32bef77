/*
 * Fills the glow controls inside a Linear panel from the selection's glow parameter set, choosing
 * the text or shape set through isTextTab. When no set comes back, the panel is marked don't-care
 * and the sub-panel is disabled. Otherwise the sub-panel is re-enabled and, if the set ID matches,
 * the color, alpha and size items are copied into a color button and two slider/spin pairs. Each
 * control is looked up by name and skipped if absent, and a missing item puts its control into the
 * don't-care state. The set is disposed on both paths that pass the ID check.
 */
namespace Hcl.Updater.Shape
{
    using HncParameterSetModule;
    using Hnc.Controls.Panels;
    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;
    using Hnc.Office.Util;

    internal class GlowEffectUpdater : HclUpdater
    {
        /// <summary>
        /// A subclass constructor sets this to true (as TextGlowEffectUpdater does) to read
        /// TXT_GLOW_EFFECT instead of SHAPE_GLOW_EFFECT. It is read on every update, so it must be
        /// set before the first OnUpdate.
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
            HclAppModule.ParameterType glowParSetID;
            if (this.isTextTab)
            {
                glowParSetID = HclAppModule.ParameterType.TXT_GLOW_EFFECT;
            }
            else
            {
                glowParSetID = HclAppModule.ParameterType.SHAPE_GLOW_EFFECT;
            }
            HncParameterSetModule.HncParameterSet effectSet = helper.GetEffectSet(glowParSetID);
            // A null set means there is no glow data. DonCareMaker.Set and the sub-panel disable
            // are applied only when the layout contains that sub-panel, and either way the method
            // stops here.
            if (effectSet == null)
            {
                if (widget.Find("IDC_GlowEffectSubPanel", true) != null)
                {
                    DonCareMaker.Set(widget);
                    Hnc.Controls.Widgets.Widget disabledPanel = widget.Find("IDC_GlowEffectSubPanel", true) as Hnc.Controls.Widgets.Widget;
                    disabledPanel.IsEnabled = false;
                }
                return;
            }
            // The sub-panel is re-enabled on every successful read, because an earlier update with
            // no set may have disabled it.
            if (widget.Find("IDC_GlowEffectSubPanel", true) != null)
            {
                Hnc.Controls.Widgets.Widget subPanel = widget.Find("IDC_GlowEffectSubPanel", true) as Hnc.Controls.Widgets.Widget;
                subPanel.IsEnabled = true;
            }
            // A set with any other ID is released and ignored, so the controls keep whatever
            // values they already showed.
            if (effectSet.GetSetID() != 0x8017)
            {
                effectSet.Dispose();
                return;
            }
            Hnc.Controls.Widgets.ColorButton button = linear.Find("IDC_GlowColorButton", true) as Hnc.Controls.Widgets.ColorButton;
            if (button != null)
            {
                // Item 0xa001 is a nested set that is converted to color info. The nested set is
                // disposed immediately, because only the converted info is kept.
                if (effectSet.ItemExist(0xa001))
                {
                    HncParameterSetModule.HncParameterSet colorSet = effectSet.GetItemSet(0xa001);
                    Hnc.Controls.Widgets.ColorInfo info = ParameterSetUtil.ToColorInfo(colorSet);
                    colorSet.Dispose();
                    colorSet = null;
                    // The color-scheme set, when present, is converted and attached to the color
                    // info. Without it, ColorSchemeRef is set to null before the info reaches the
                    // button.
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
                    // A missing color item clears the button's color instead of setting a
                    // don't-care flag.
                    button.ColorInfo = null;
                }
            }
            Hnc.Controls.Widgets.Slider slider = linear.Find("IDC_GlowAlphaSlider", true) as Hnc.Controls.Widgets.Slider;
            if (slider != null)
            {
                if (effectSet.ItemExist(0xa002))
                {
                    // The stored fraction is scaled by 100 for display: 0.35 shows as 35.
                    slider.Value = effectSet.GetFloat(0xa002) * 100f;
                }
                else
                {
                    slider.IsDontCare = true;
                }
            }
            // The spin mirrors the slider and is filled independently, so a layout may contain
            // either one or both.
            Hnc.Controls.Widgets.Spin spin = linear.Find("IDC_GlowAlphaSpin", true) as Hnc.Controls.Widgets.Spin;
            if (spin != null)
            {
                if (effectSet.ItemExist(0xa002))
                {
                    spin.Value = effectSet.GetFloat(0xa002) * 100f;
                }
                else
                {
                    spin.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Slider sizeSlider = linear.Find("IDC_GlowSizeSlider", true) as Hnc.Controls.Widgets.Slider;
            if (sizeSlider != null)
            {
                if (effectSet.ItemExist(0xa003))
                {
                    // Size is shown unscaled, unlike alpha.
                    sizeSlider.Value = effectSet.GetFloat(0xa003);
                }
                else
                {
                    sizeSlider.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Spin sizeSpin = linear.Find("IDC_GlowSizeSpin", true) as Hnc.Controls.Widgets.Spin;
            if (sizeSpin != null)
            {
                if (effectSet.ItemExist(0xa003))
                {
                    sizeSpin.Value = effectSet.GetFloat(0xa003);
                }
                else
                {
                    sizeSpin.IsDontCare = true;
                }
            }
            // The set is released once every control has been filled.
            effectSet.Dispose();
            effectSet = null;
        }
    }
}
