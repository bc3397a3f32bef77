/*
 * Fills the 3D-effect controls for the current selection: bevel widths and heights, extrusion
 * height and color, lighting angle, X/Y/Z rotation and shape depth. It also sets the enabled state
 * of the material, lighting and reset buttons. Most updaters cast the widget to one control type,
 * get the current frame's UIHelper, and fetch a parameter set for one ParameterType. They return
 * early when that set is missing or its set ID differs from the expected kind. The bevel updaters
 * instead disable their effect sub-panel when there is no set. A value present in the set is
 * copied into its control, while an absent item marks that control IsDontCare.
 */
using Hnc.Controls.Widgets;
using HncParameterSetModule;
using Hnc.Office.Util;
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Panels;

namespace Hcl.Updater.Shape
{
    // 上斜面
    class ShapeBevelTopUpdater : HclUpdater
    {
        // 斜面
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            // Only a GroupBox is handled. Its sliders, spins and effect sub-panel are reached
            // through Find by their IDs.
            GroupBox gb = widget as GroupBox;
            if (gb == null)
            {
                return;
            }

            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            // A missing frame or helper returns before anything is changed, so the controls keep
            // their previous values.
            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            // Requests the top-bevel set. A null result means the selection has no bevel settings
            // to show.
            HncParameterSet paraSet = uiHelper.GetBevelSet(ParameterType.HPT_Shape_BevelTop);
            if (paraSet == null)
            {
                // 没有配置信息
                if (gb.Find("IDC_BevelTopEffectSubPanel", true) != null)// 确保控件存在
                {
                    // The group box is marked don't-care and the sub-panel is disabled only when
                    // the sub-panel exists. Otherwise the group box is left as it was, and the
                    // block below is skipped because the set is null.
                    DonCareMaker.Set(widget);

                    Widget wgBevelEffectSubPanel = gb.Find("IDC_BevelTopEffectSubPanel", true) as Widget;
                    wgBevelEffectSubPanel.IsEnabled = false;
                }
            }
            else
            {
                // BevelTop
                if (gb.Find("IDC_BevelTopEffectSubPanel", true) != null)// 确保控件存在
                {
                    Widget wgBevelEffectSubPanel = gb.Find("IDC_BevelTopEffectSubPanel", true) as Widget;
                    // The sub-panel is re-enabled before the set ID is checked, so it stays
                    // enabled even when the set is not a Shape3D set and the method returns.
                    wgBevelEffectSubPanel.IsEnabled = true;
                }

                if (paraSet.GetSetID() != HclConstDefine.HCL_PST_Shape3D)
                {
                    paraSet = null;
                    return;
                }
            }

            // Reached with a Shape3D set or with no set at all. With no set, none of the controls
            // below are touched.
            if (paraSet != null)
            {
                // Each slider and spin is optional, and a missing control is simply skipped. A
                // missing width item sets IsDontCare on the control instead of writing a value.
                Slider slider = gb.Find("IDC_BevelTopWidthSlider", true) as Slider;
                if (slider != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_BevelTopWidth))
                    {
                        slider.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_BevelTopWidth);
                    }
                    else
                    {
                        // IsDontCare replaces the value only for this control. The spin below
                        // makes its own decision from the same item.
                        slider.IsDontCare = true;
                    }
                }
                // The spin reads the same width item as the slider, so both show the same number.
                // For example, a stored 3.5 appears in both.
                Spin spin = gb.Find("IDC_BevelTopWidthSpin", true) as Spin;
                if (spin != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_BevelTopWidth))
                    {
                        spin.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_BevelTopWidth);
                    }
                    else
                    {
                        spin.IsDontCare = true;
                    }
                }

                // The height controls repeat the width pattern with the height item, and the
                // slider and spin variables are reused.
                slider = gb.Find("IDC_BevelTopHeightSlider", true) as Slider;
                if (slider != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_BevelTopHeight))
                    {
                        slider.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_BevelTopHeight);
                    }
                    else
                    {
                        slider.IsDontCare = true;
                    }
                }
                spin = gb.Find("IDC_BevelTopHeightSpin", true) as Spin;
                if (spin != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_BevelTopHeight))
                    {
                        spin.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_BevelTopHeight);
                    }
                    else
                    {
                        spin.IsDontCare = true;
                    }
                }
            }

            paraSet = null;
        }

    }

    /// <summary>
    /// Follows the same flow as the top-bevel updater, but requests the bottom-bevel set and drives
    /// the bottom-bevel sub-panel and its controls.
    /// </summary>
    class ShapeBevelBottomUpdater : HclUpdater
    {
        // 斜面
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            GroupBox gb = widget as GroupBox;
            if (gb == null)
            {
                return;
            }

            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            // A null bottom-bevel set leads to the don't-care and disable step, which runs only
            // when the bottom sub-panel exists.
            HncParameterSet paraSet = uiHelper.GetBevelSet(ParameterType.HPT_Shape_BevelBottom);
            if (paraSet == null)
            {
                // 没有配置信息
                if (gb.Find("IDC_BevelBottomEffectSubPanel", true) != null)// 确保控件存在
                {
                    DonCareMaker.Set(widget);

                    Widget wgBevelEffectSubPanel = gb.Find("IDC_BevelBottomEffectSubPanel", true) as Widget;
                    wgBevelEffectSubPanel.IsEnabled = false;
                }
            }
            else
            {
                // BevelBottom
                if (gb.Find("IDC_BevelBottomEffectSubPanel", true) != null) // 确保控件存在
                {
                    Widget wgBevelEffectSubPanel = gb.Find("IDC_BevelBottomEffectSubPanel", true) as Widget;
                    wgBevelEffectSubPanel.IsEnabled = true;
                }
                
                // A set that is not a Shape3D set returns after the sub-panel was enabled, leaving
                // the sliders and spins untouched.
                if (paraSet.GetSetID() != HclConstDefine.HCL_PST_Shape3D)
                {
                    paraSet = null;
                    return;
                }
            }

            if (paraSet != null)
            {
                // BevelBottom
                Slider slider = gb.Find("IDC_BevelBottomWidthSlider", true) as Slider;
                if (slider != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_BevelTopWidth))
                    {
                        slider.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_BevelTopWidth);
                    }
                    else
                    {
                        slider.IsDontCare = true;
                    }
                }
                Spin spin = gb.Find("IDC_BevelBottomWidthSpin", true) as Spin;
                if (spin != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_BevelTopWidth))
                    {
                        spin.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_BevelTopWidth);
                    }
                    else
                    {
                        spin.IsDontCare = true;
                    }
                }

                slider = gb.Find("IDC_BevelBottomHeightSlider", true) as Slider;
                if (slider != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_BevelTopHeight))
                    {
                        slider.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_BevelTopHeight);
                    }
                    else
                    {
                        slider.IsDontCare = true;
                    }
                }
                spin = gb.Find("IDC_BevelBottomHeightSpin", true) as Spin;
                if (spin != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_BevelTopHeight))
                    {
                        spin.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_BevelTopHeight);
                    }
                    else
                    {
                        spin.IsDontCare = true;
                    }
                }
            }

            paraSet = null;
        }
    }

    /// <summary>
    /// Handles a widget that is either a Slider or a Spin for the extrusion height. Any other
    /// widget type is ignored.
    /// </summary>
    class ShapeExtrusionHeightUpdater : HclUpdater
    {
        // 深度/棱台－高度 (cm)
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            // Both casts are tried because a given widget matches at most one of them. The blocks
            // below check each variable for null before using it.
            Slider slider = widget as Slider;
            Spin spin = widget as Spin;
            if (slider == null && spin == null)
            {
                return;
            }

            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            // The extrusion height set must be an Sp3D set. A missing set or any other set ID ends
            // the update with the control unchanged.
            HncParameterSet paraSet = uiHelper.GetSp3DSet(ParameterType.HPT_Shape3D_ExtrusionHeight);
            if (paraSet == null || paraSet.GetSetID() != HclConstDefine.HCL_PST_Sp3D)
            {
                if (paraSet != null)
                {
                    paraSet = null;
                }
                return;
            }

            if (paraSet != null)
            {
                // For a slider, a present height item is copied unscaled into Value, and an absent
                // item sets IsDontCare.
                if (slider != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_ExtrusionHeight))
                    {
                        slider.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_ExtrusionHeight);
                    }
                    else
                    {
                        slider.IsDontCare = true;
                    }
                }
                // The spin branch mirrors the slider branch, so exactly one of the two branches
                // runs for any accepted widget.
                if (spin != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_ExtrusionHeight))
                    {
                        spin.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_ExtrusionHeight);
                    }
                    else
                    {
                        spin.IsDontCare = true;
                    }
                }
            }

            paraSet = null;
        }

    }


    /// <summary>
    /// Shows the extrusion color from the Sp3D set on a ColorButton, with the color linked to the
    /// shape's color scheme.
    /// </summary>
    class ShapeExtrusionColorUpdater : HclUpdater
    {
        // 深度/棱台－颜色
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            ColorButton colorBtn = widget as ColorButton;
            if (colorBtn == null)
            {
                return;
            }

            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            // The same extrusion-height ParameterType is requested as in the height updater, and
            // the color item is looked up in that set.
            HncParameterSet paraSet = uiHelper.GetSp3DSet(ParameterType.HPT_Shape3D_ExtrusionHeight);
            if (paraSet == null || paraSet.GetSetID() != HclConstDefine.HCL_PST_Sp3D)
            {
                if (paraSet != null)
                {
                    paraSet = null;
                }
                return;
            }

            if (paraSet != null && colorBtn != null)
            {
                if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_ExtrusionColor))
                {
                    // The color item is itself a nested set. It is converted to ColorInfo and
                    // disposed straight away.
                    HncParameterSet itemSet = paraSet.GetItemSet(HclConstDefine.HCL_PID_Shape3D_ExtrusionColor);
                    ColorInfo color = itemSet.ToColorInfo();
                    itemSet.Dispose();
                    itemSet = null;
                    // The shape's color reference set, fetched with -1 for both index arguments,
                    // supplies the color scheme. When that set is null, the ColorInfo gets a null
                    // scheme reference.
                    HncParameterSet colorRefScheme = uiHelper.GetParameterSet(
                        HclAppModule.ParameterType.HPT_Shape_ColorRef,
                        -1,
                        -1);
                    ColorScheme colorScheme = null; ;
                    if (colorRefScheme != null)
                    {
                        colorScheme = colorRefScheme.ToColorScheme();
                        colorRefScheme.Dispose();
                        colorRefScheme = null;
                    }
                    // The scheme is attached before ColorInfo is assigned, so the button receives
                    // the color with its scheme reference already set.
                    color.ColorSchemeRef = colorScheme;
                    colorBtn.ColorInfo = color;
                }
                else
                {
                    // A missing color item clears the button by assigning a null ColorInfo.
                    colorBtn.ColorInfo = null;
                }
            }

            paraSet = null;
        }

    }

    #region 三维效果 Shape3DUpdater
    /// <summary>
    /// Enables the 3D material button when the selection yields an Sp3D set for the material
    /// parameter.
    /// </summary>
    class Shape3DMaterialUpdater : HclUpdater
    {
        // 三维材质
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            Button btn = widget as Button;
            if (btn == null)
            {
                return;
            }

            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            HncParameterSet paraSet = uiHelper.GetSp3DSet(ParameterType.HPT_Shape3D_Material);
            // When the set is missing or has a different ID, the method returns here with the
            // button state unchanged. The set is never null below, so the disable branch is never
            // reached.
            if (paraSet == null || paraSet.GetSetID() != HclConstDefine.HCL_PST_Sp3D)
            {
                if (paraSet != null)
                {
                    paraSet = null;
                }
                return;
            }

            if (paraSet == null)
            {
                // 没有配置信息
                DonCareMaker.Set(widget);
                btn.IsEnabled = false;
            }
            else
            {
                // Shape3DMaterial
                btn.IsEnabled = true;
            }

            paraSet = null;
        }
    }

    /// <summary>
    /// Follows the material updater's logic, but for the lighting button, checked against a Scene3D
    /// set.
    /// </summary>
    class Shape3DLightUpdater : HclUpdater
    {
        // 三维光源
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            Button btn = widget as Button;
            if (btn == null)
            {
                return;
            }

            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            HncParameterSet paraSet = uiHelper.GetScene3DSet(ParameterType.HPT_Shape3D_Lighting);
            // A missing set, or one that is not a Scene3D set, returns here, so the button keeps
            // whatever enabled state it had.
            if (paraSet == null || paraSet.GetSetID() != HclConstDefine.HCL_PST_Scene3D)
            {
                if (paraSet != null)
                {
                    paraSet = null;
                }
                return;
            }

            if (paraSet == null)
            {
                // 没有配置信息
                DonCareMaker.Set(widget);
                btn.IsEnabled = false;
            }
            else
            {
                // Shape3DLight
                btn.IsEnabled = true;
            }

            paraSet = null;
        }

    }

    /// <summary>
    /// Shows the lighting angle from the Scene3D set in a Spin.
    /// </summary>
    class ShapeEffect3DLightAngleUpdater : HclUpdater
    {
        // 光线角度
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            Spin spin = widget as Spin;
            if (spin == null)
            {
                return;
            }

            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            HncParameterSet paraSet = uiHelper.GetScene3DSet(ParameterType.HPT_Shape3D_LightingAngle);
            if (paraSet == null || paraSet.GetSetID() != HclConstDefine.HCL_PST_Scene3D)
            {
                if (paraSet != null)
                {
                    paraSet = null;
                }
                return;
            }

            if (paraSet != null && spin != null)
            {
                // An absent angle item sets IsDontCare. Otherwise the stored angle is copied as
                // is, with no scaling.
                if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_LightingAngle))
                {
                    spin.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_LightingAngle);
                }
                else
                {
                    spin.IsDontCare = true;
                }
            }

            paraSet = null;
        }

    }

    /// <summary>
    /// Fills a Linear panel with the X, Y and Z rotation spins from a Scene3D set, then fills the
    /// shape depth spin from a separate Sp3D set.
    /// </summary>
    class Effect3DRotationUpdater : HclUpdater
    {
        // 3D旋转
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            // The widget must be a Linear container, since every control it updates is found
            // inside it by ID.
            Linear pnl = widget as Linear;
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

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            HncParameterSet paraSet = uiHelper.GetScene3DSet(ParameterType.HPT_Shape3D_Rotation);
            // If the rotation set is missing or not a Scene3D set, the method returns before the
            // depth step as well, so the depth spin is also left unchanged.
            if (paraSet == null || paraSet.GetSetID() != HclConstDefine.HCL_PST_Scene3D)
            {
                if (paraSet != null)
                {
                    paraSet = null;
                }
                return;
            }

            if (paraSet != null)
            {
                // Each rotation spin is optional and filled on its own. For example, a set with X
                // and Z items but no Y item writes values to the X and Z spins and sets IsDontCare
                // on the Y spin.
                Spin spin = pnl.Find("IDC_Effect3DRotationXSpin", true) as Spin;
                if (spin != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_RotationX))
                    {
                        spin.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_RotationX);
                    }
                    else
                    {
                        spin.IsDontCare = true;
                    }
                }
                // The spin variable is reused for Y and Z, and each lookup replaces the previous
                // control.
                spin = pnl.Find("IDC_Effect3DRotationYSpin", true) as Spin;
                if (spin != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_RotationY))
                    {
                        spin.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_RotationY);
                    }
                    else
                    {
                        spin.IsDontCare = true;
                    }
                }
                spin = pnl.Find("IDC_Effect3DRotationZSpin", true) as Spin;
                if (spin != null)
                {
                    if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_RotationZ))
                    {
                        spin.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_RotationZ);
                    }
                    else
                    {
                        spin.IsDontCare = true;
                    }
                }

                // The field-of-view label, spin and narrow and wide buttons are looked up, and all
                // four are set to Hide on every update.
                Label lblFOV = pnl.Find("IDC_Effect3DRotationFOVLabel", true) as Label;
                Spin spinFOV = pnl.Find("IDC_Effect3DRotationFOVSpin", true) as Spin;
                Button btnNarrowFOV = pnl.Find("IDC_Effect3DRotationFOVNarrowButton", true) as Button;
                Button btnWideFOV = pnl.Find("IDC_Effect3DRotationFOVWideButton", true) as Button;
                lblFOV.Visibility = Hnc.Controls.AttrType.Visibility.Hide;
                spinFOV.Visibility = Hnc.Controls.AttrType.Visibility.Hide;
                btnNarrowFOV.Visibility = Hnc.Controls.AttrType.Visibility.Hide;
                btnWideFOV.Visibility = Hnc.Controls.AttrType.Visibility.Hide;
                if (spinFOV.Visibility != Hnc.Controls.AttrType.Visibility.Hide)
                {
                    if (spinFOV != null)
                    {
                        if (paraSet.ItemExist(HclConstDefine.HCL_PID_Shape3D_RotationFOV))
                        {
                            if (uiHelper.GetCameraType() == HclConstDefine.HCL_ST_Perspective)
                            {
                                spinFOV.Value = paraSet.GetFloat(HclConstDefine.HCL_PID_Shape3D_RotationFOV);
                                spinFOV.IsEnabled = true;
                            }
                            else
                            {
                                spinFOV.Value = 0;
                                spinFOV.IsEnabled = false;
                            }
                        }
                        else
                        {
                            spinFOV.IsDontCare = true;
                        }
                    }
                }
            }

            // The rotation set is released before the second set is fetched into the same
            // variable.
            paraSet = null;

            // 形状深度
            paraSet = uiHelper.GetSp3DSet(ParameterType.HPT_Shape3D_ExtrusionDepth);
            // Shape depth comes from a second set, requested for extrusion depth and required to
            // be an Sp3D set. Otherwise the method returns and the depth spin is left unchanged.
            if (paraSet == null || paraSet.GetSetID() != HclConstDefine.HCL_PST_Sp3D)
            {
                if (paraSet != null)
                {
                    paraSet = null;
                }
                return;
            }

            if (paraSet != null)
            {
                // The depth spin is optional. An absent depth item sets IsDontCare on it instead
                // of a value.
                Spin spin = pnl.Find("IDC_Effect3DRotationShapeDepthSpin", true) as Spin;
                if (spin != null)
                {
                    if (paraSet.ItemExist(40967))
                    {
                        spin.Value = paraSet.GetFloat(40967);
                    }
                    else
                    {
                        spin.IsDontCare = true;
                    }
                }
            }

            paraSet = null;
        }

    }

    /// <summary>
    /// Enables the reset button according to the UI helper's report on whether the selection's
    /// Shape3D set is empty. No parameter set is fetched.
    /// </summary>
    class ResetShape3DEffectUpdater : HclUpdater
    {
        // 重设三维效果
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
            {
                return;
            }

            Button btn = widget as Button;
            if (btn == null)
            {
                return;
            }

            // 当前文档
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
            {
                return;
            }

            // An empty Shape3D set marks the button don't-care and disables it. Any other result
            // re-enables it.
            if (uiHelper.IsEmptyShape3DSet())
            {
                DonCareMaker.Set(widget);
                btn.IsEnabled = false;
            }
            else
            {
                btn.IsEnabled = true;
            }
        }
    }
    #endregion

}
