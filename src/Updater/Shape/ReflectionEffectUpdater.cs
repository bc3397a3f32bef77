/*
 * Fills the reflection controls inside a Linear panel from the selection's reflection parameter
 * set, choosing text or shape through isTextTab. When no set comes back, the panel is marked
 * don't-care and the sub-panel is disabled. Otherwise the sub-panel is re-enabled and, when the
 * set ID is 0x8019, alpha, size, distance and blur items are copied into slider/spin pairs. The
 * size pair is disabled when item 0xa00c equals item 0xa00a or equals 0.5. A control missing from
 * the layout is skipped, and a missing item puts its control into the don't-care state.
 */
namespace Hcl.Updater.Shape
{
    using HncParameterSetModule;
    using Hnc.Controls.Panels;
    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;

    internal class ReflectionEffectUpdater : HclUpdater
    {
        /// <summary>
        /// When true, the text reflection set is read instead of the shape set. Subclasses such as
        /// TextReflectionEffectUpdater set it in their constructor, before any update runs.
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
            HclAppModule.ParameterType reflectionParSetID;
            if (this.isTextTab)
            {
                reflectionParSetID = HclAppModule.ParameterType.TXT_REFLECTION_EFFECT;
            }
            else
            {
                reflectionParSetID = HclAppModule.ParameterType.SHAPE_REFLECTION_EFFECT;
            }
            HncParameterSetModule.HncParameterSet effectSet = helper.GetEffectSet(reflectionParSetID);
            // With no reflection data, DonCareMaker.Set and the sub-panel disable run only if the
            // sub-panel exists in this layout. The method returns in either case.
            if (effectSet == null)
            {
                if (widget.Find("IDC_ReflectionEffectSubPanel", true) != null)
                {
                    DonCareMaker.Set(widget);
                    Hnc.Controls.Widgets.Widget disabledPanel = widget.Find("IDC_ReflectionEffectSubPanel", true) as Hnc.Controls.Widgets.Widget;
                    disabledPanel.IsEnabled = false;
                }
                return;
            }
            // Re-enabling here undoes a disable left by an earlier update that had no set.
            if (widget.Find("IDC_ReflectionEffectSubPanel", true) != null)
            {
                Hnc.Controls.Widgets.Widget subPanel = widget.Find("IDC_ReflectionEffectSubPanel", true) as Hnc.Controls.Widgets.Widget;
                subPanel.IsEnabled = true;
            }
            // Any other set ID leaves every control exactly as it was.
            if (effectSet.GetSetID() != 0x8019)
            {
                return;
            }
            Hnc.Controls.Widgets.Slider slider = linear.Find("IDC_ReflectionAlphaSlider", true) as Hnc.Controls.Widgets.Slider;
            if (slider != null)
            {
                if (effectSet.ItemExist(0xa00a))
                {
                    // Alpha is stored as a fraction and shown as a percentage: 0.4 becomes 40.
                    slider.Value = effectSet.GetFloat(0xa00a) * 100f;
                }
                else
                {
                    slider.IsDontCare = true;
                }
            }
            // The spin is filled independently of the slider, from the same item.
            Hnc.Controls.Widgets.Spin spin = linear.Find("IDC_ReflectionAlphaSpin", true) as Hnc.Controls.Widgets.Spin;
            if (spin != null)
            {
                if (effectSet.ItemExist(0xa00a))
                {
                    spin.Value = effectSet.GetFloat(0xa00a) * 100f;
                }
                else
                {
                    spin.IsDontCare = true;
                }
            }
            // sizeLocked needs both 0xa00a and 0xa00c to exist. It becomes true when 0xa00c equals
            // 0xa00a or is exactly 0.5, using exact float equality. For example, 0.3 with 0.3
            // locks the size pair, and 0.3 with 0.7 does not.
            bool sizeLocked = false;
            if (effectSet.ItemExist(0xa00a) && effectSet.ItemExist(0xa00c))
            {
                float endAlpha = effectSet.GetFloat(0xa00c);
                if ((endAlpha == effectSet.GetFloat(0xa00a)) || (endAlpha == 0.5f))
                {
                    sizeLocked = true;
                }
            }
            Hnc.Controls.Widgets.Slider sizeSlider = linear.Find("IDC_ReflectionSizeSlider", true) as Hnc.Controls.Widgets.Slider;
            if (sizeSlider != null)
            {
                // A locked size only disables the control and leaves its previous value. The
                // unlocked branch re-enables it before writing, which undoes a lock from an
                // earlier update.
                if (sizeLocked)
                {
                    sizeSlider.IsEnabled = false;
                }
                else
                {
                    sizeSlider.IsEnabled = true;
                    if (effectSet.ItemExist(0xa00d))
                    {
                        // Size is scaled by 100 like alpha: 0.9 shows as 90.
                        sizeSlider.Value = effectSet.GetFloat(0xa00d) * 100f;
                    }
                    else
                    {
                        sizeSlider.IsDontCare = true;
                    }
                }
            }
            Hnc.Controls.Widgets.Spin sizeSpin = linear.Find("IDC_ReflectionSizeSpin", true) as Hnc.Controls.Widgets.Spin;
            if (sizeSpin != null)
            {
                // The spin follows the same lock rule as the size slider.
                if (sizeLocked)
                {
                    sizeSpin.IsEnabled = false;
                }
                else
                {
                    sizeSpin.IsEnabled = true;
                    if (effectSet.ItemExist(0xa00d))
                    {
                        sizeSpin.Value = effectSet.GetFloat(0xa00d) * 100f;
                    }
                    else
                    {
                        sizeSpin.IsDontCare = true;
                    }
                }
            }
            Hnc.Controls.Widgets.Slider distanceSlider = linear.Find("IDC_ReflectionDistanceSlider", true) as Hnc.Controls.Widgets.Slider;
            if (distanceSlider != null)
            {
                if (effectSet.ItemExist(0xa004))
                {
                    // Distance is shown unscaled, and so is blur below.
                    distanceSlider.Value = effectSet.GetFloat(0xa004);
                }
                else
                {
                    distanceSlider.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Spin distanceSpin = linear.Find("IDC_ReflectionDistanceSpin", true) as Hnc.Controls.Widgets.Spin;
            if (distanceSpin != null)
            {
                if (effectSet.ItemExist(0xa004))
                {
                    distanceSpin.Value = effectSet.GetFloat(0xa004);
                }
                else
                {
                    distanceSpin.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Slider blurSlider = linear.Find("IDC_ReflectionBlurSlider", true) as Hnc.Controls.Widgets.Slider;
            if (blurSlider != null)
            {
                // Blur comes from item 0xa002, which this set uses separately from the alpha item
                // 0xa00a.
                if (effectSet.ItemExist(0xa002))
                {
                    blurSlider.Value = effectSet.GetFloat(0xa002);
                }
                else
                {
                    blurSlider.IsDontCare = true;
                }
            }
            Hnc.Controls.Widgets.Spin blurSpin = linear.Find("IDC_ReflectionBlurSpin", true) as Hnc.Controls.Widgets.Spin;
            if (blurSpin != null)
            {
                if (effectSet.ItemExist(0xa002))
                {
                    blurSpin.Value = effectSet.GetFloat(0xa002);
                }
                else
                {
                    blurSpin.IsDontCare = true;
                }
            }
        }
    }
}
