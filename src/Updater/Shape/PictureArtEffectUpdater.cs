/*
 * Refreshes a grid of picture art-effect controls so that it shows only the controls for the art
 * effect held in the active frame's image effect parameters. OnUpdate first hides every direct
 * child of the grid. It then goes from the current HclFrame through its UIHelper to the image
 * effect parameter set, and from there to the nested set stored under item 40969. The integer in
 * item 40961 of that nested set picks which named slider, spin and label groups are looked up;
 * each group is made visible and filled only when its own item exists in the set. The nested set
 * is disposed on every path that leaves the method after it has been obtained non-null.
 */
using System;
using Hnc.Controls;
using HncBaseModule;
using Microsoft.Win32;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using Hnc.Controls.Panels;
using HclEngineWrapper;
using HclAppModule;

namespace Hcl.Updater.Shape
{
    /// <summary>
    /// Updater for the art-effect panel. It declares no fields, so each update starts from scratch
    /// and reads current state through HclApp.Instance.Current rather than from anything cached
    /// between calls.
    /// </summary>
    class PictureArtEffectUpdater : HclUpdater
    {
        /// <summary>
        /// Rebuilds the panel's visible state on every call. Controls shown for one art type are
        /// hidden again by the next call before the new type's groups are revealed, so switching
        /// types never leaves stale controls on screen.
        /// </summary>
        protected override void OnUpdate(Widget widget, Int32 flag)
        {
            // A null widget returns before anything is hidden, leaving the panel exactly as it
            // was.
            if (widget == null)
            {
                return;
            }
            // Only a Grid is handled; any other widget type returns here with its children
            // untouched.
            Grid panel = widget as Grid;
            if (panel == null)
            {
                return;
            }
            // Hide first, reveal later: every direct child is hidden up front, so any return below
            // leaves those controls hidden rather than showing ones left over from an earlier art
            // type. Only direct children are touched here, while the controls reached through Find
            // are made visible one by one further down.
            foreach (Widget widgetChild in panel.Children)
            {
                widgetChild.Visibility = Hnc.Controls.AttrType.Visibility.Hidden;
            }
            // From here on, a missing frame, UI helper or image effect set ends the update with
            // all direct children still hidden.
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return;
            }
            HclAppModule.UIHelper uihelper = frame.GetUIHelper();
            if (uihelper == null)
            {
                return;
            }
            // The image effect set comes from the frame's UI helper each time, so the panel always
            // reflects the helper's current parameters.
            HncParameterSetModule.HncParameterSet imageEffectSet = uihelper.GetImageEffectSet();
            if(imageEffectSet == null)
            {
                return;
            }
            // When item 40969 is absent the whole block is skipped and the panel stays hidden. No
            // artSet is created on that path, so nothing needs disposing.
            if (imageEffectSet.ItemExist(40969))
            {
                // artSet is a nested parameter set read out of imageEffectSet. This method
                // disposes it itself once it is non-null, which is why every early return below
                // repeats the Dispose call before leaving.
                HncParameterSetModule.HncParameterSet artSet = imageEffectSet.GetItemSet(40969);
                if (artSet == null)
                {
                    // A null artSet has nothing to dispose, so only the local reference is cleared
                    // before returning.
                    imageEffectSet = null;
                    return;
                }
                // Without item 40961 no art type is known, so no control group can be chosen and
                // the update stops with the panel hidden.
                if (!artSet.ItemExist(40961))
                {
                    artSet.Dispose();
                    artSet = null;
                    imageEffectSet = null;
                    return;
                }
                // The art type selects a case in the switch below. Values 0 to 13 have cases; any
                // other value matches none of them, so no type-specific group is shown, though the
                // transparency group may still be.
                Int32 nArtType = artSet.GetUInt(40961);
                // The transparency group applies to every art type except 3. Because this block
                // runs before the switch, a missing transparency control ends the whole update and
                // no type-specific group is shown either.
                if(nArtType != 3)
                {
                    // Controls are found by their fixed names starting from the widget passed in,
                    // so these names must match the ones the panel layout defines.
                    Slider pTransparencySlider = widget.Find("IDC_ArtTransparencySlider", true) as Slider;
                    Spin pTransparencySpin = widget.Find("IDC_ArtTransparencySpin", true) as Spin;
                    Label pTransparencyLabel = widget.Find("IDC_ArtTransparencyLabel", true) as Label;
                    // All three controls of a group must be found before any of them is changed,
                    // so a group is never left half shown.
                    if(pTransparencySlider == null || pTransparencySpin == null || pTransparencyLabel == null)
                    {
                        artSet.Dispose();
                        artSet = null;
                        imageEffectSet = null;
                        return;
                    }
                    // The group stays hidden when item 40962 is absent, even though its controls
                    // exist.
                    if (artSet.ItemExist(40962))
                    {
                        pTransparencySlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                        pTransparencySpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                        pTransparencyLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                        // Transparency is stored as a float and shown scaled by 100. For example,
                        // a stored 0.35 gives 35 on both slider and spin. The other groups copy
                        // their unsigned values unscaled.
                        pTransparencySlider.Value = (artSet.GetFloat(40962) * 100);
                        // The slider and spin get the same value, so the two controls agree when
                        // the panel is shown.
                        pTransparencySpin.Value = (artSet.GetFloat(40962) * 100);
                    }
                }
                // Each case looks up its controls by name, checks that all of them exist, and then
                // shows and fills them only if the matching item is present in artSet. A lookup
                // failure returns after disposing artSet, and the transparency group made visible
                // above stays visible.
                switch (nArtType)
                {
                    // Type 0 shows the marker-size group, fed from item 40963.
                    case 0:
                        {
                            Slider pMarkerSizeSlider = widget.Find("IDC_ArtMarkerSizeSlider", true) as Slider;
                            Spin pMarkerSizeSpin = widget.Find("IDC_ArtMarkerSizeSpin", true) as Spin;
                            Label pMarkerSizeLabel = widget.Find("IDC_ArtMarkerSizeLabel", true) as Label;
                            // Returning here skips the rest of the case, but artSet is still
                            // disposed first, as on every other exit.
                            if (pMarkerSizeSlider == null || pMarkerSizeSpin == null || pMarkerSizeLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40963))
                            {
                                pMarkerSizeSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pMarkerSizeSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pMarkerSizeLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                // GetUInt is called once for each control, so the slider and the
                                // spin each read item 40963 separately.
                                pMarkerSizeSlider.Value = artSet.GetUInt(40963);
                                pMarkerSizeSpin.Value = artSet.GetUInt(40963);
                            }
                            break;
                        }
                    // Type 1 shows the paint-brush-size group, fed from item 40964.
                    case 1:
                        {
                            Slider pPaintBrushSizeSlider = widget.Find("IDC_ArtPaintBrushSizeSlider", true) as Slider;
                            Spin pPaintBrushSizeSpin = widget.Find("IDC_ArtPaintBrushSizeSpin", true) as Spin;
                            Label pPaintBrushSizeLabel = widget.Find("IDC_ArtPaintBrushSizeLabel", true) as Label;
                            if (pPaintBrushSizeSlider == null || pPaintBrushSizeSpin == null || pPaintBrushSizeLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            // If item 40964 is missing the controls exist but remain hidden from
                            // the reset at the top.
                            if (artSet.ItemExist(40964))
                            {
                                pPaintBrushSizeSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPaintBrushSizeSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPaintBrushSizeLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPaintBrushSizeSlider.Value = artSet.GetUInt(40964);
                                pPaintBrushSizeSpin.Value = artSet.GetUInt(40964);
                            }
                            break;
                        }
                    // Type 2 has two groups: intensity from item 40965 and frequency from item
                    // 40966. Unlike types 4, 9, 11 and 13, it fills the first group before it
                    // looks up the second.
                    case 2:
                        {
                            Slider pIntensitySlider = widget.Find("IDC_ArtIntensitySlider", true) as Slider;
                            Spin pIntensitySpin = widget.Find("IDC_ArtIntensitySpin", true) as Spin;
                            Label pIntensityLabel = widget.Find("IDC_ArtIntensityLabel", true) as Label;
                            if (pIntensitySlider == null || pIntensitySpin == null || pIntensityLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40965))
                            {
                                pIntensitySlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pIntensitySpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pIntensityLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pIntensitySlider.Value = artSet.GetUInt(40965);
                                pIntensitySpin.Value = artSet.GetUInt(40965);
                            }
                            // These controls are looked up only after the intensity group has been
                            // filled, so a missing frequency control returns with the intensity
                            // group already visible.
                            Slider pFrequencySlider = widget.Find("IDC_ArtFrequencySlider", true) as Slider;
                            Spin pFrequencySpin = widget.Find("IDC_ArtFrequencySpin", true) as Spin;
                            Label pFrequencyLabel = widget.Find("IDC_ArtFrequencyLabel", true) as Label;
                            if (pFrequencySlider == null || pFrequencySpin == null || pFrequencyLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            // Frequency is shown independently of intensity; either item may be
                            // present without the other.
                            if (artSet.ItemExist(40966))
                            {
                                pFrequencySlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pFrequencySpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pFrequencyLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pFrequencySlider.Value = artSet.GetUInt(40966);
                                pFrequencySpin.Value = artSet.GetUInt(40966);
                            }
                            break;
                        }
                    // Type 3 is the type left out of the transparency block above, so the blur
                    // group fed from item 40967 is the only group it can show.
                    case 3:
                        {
                            Slider pBlurSlider = widget.Find("IDC_ArtBlurSlider", true) as Slider;
                            Spin pBlurSpin = widget.Find("IDC_ArtBlurSpin", true) as Spin;
                            Label pBlurLabel = widget.Find("IDC_ArtBlurLabel", true) as Label;
                            if (pBlurSlider == null || pBlurSpin == null || pBlurLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40967))
                            {
                                pBlurSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pBlurSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pBlurLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pBlurSlider.Value = artSet.GetUInt(40967);
                                pBlurSpin.Value = artSet.GetUInt(40967);
                            }
                            break;
                        }
                    // Type 4 looks up both the grid-size and blur groups before showing either, so
                    // a missing control in the second group leaves neither visible.
                    case 4:
                        {
                            Slider pPatchWorkGridSizeSlider = widget.Find("IDC_ArtPatchWorkGridSizeSlider", true) as Slider;
                            Spin pPatchWorkGridSizeSpin = widget.Find("IDC_ArtPatchWorkGridSizeSpin", true) as Spin;
                            Label pPatchWorkGridSizeLabel = widget.Find("IDC_ArtPatchWorkGridSizeLabel", true) as Label;
                            if (pPatchWorkGridSizeSlider == null || pPatchWorkGridSizeSpin == null || pPatchWorkGridSizeLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            Slider pPatchWorkBlurSlider = widget.Find("IDC_ArtPatchWorkBlurSlider", true) as Slider;
                            Spin pPatchWorkBlurSpin = widget.Find("IDC_ArtPatchWorkBlurSpin", true) as Spin;
                            Label pPatchWorkBlurLabel = widget.Find("IDC_ArtPatchWorkBlurLabel", true) as Label;
                            if (pPatchWorkBlurSlider == null || pPatchWorkBlurSpin == null || pPatchWorkBlurLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            // The grid-size group is fed from item 40968.
                            if (artSet.ItemExist(40968))
                            {
                                pPatchWorkGridSizeSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPatchWorkGridSizeSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPatchWorkGridSizeLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPatchWorkGridSizeSlider.Value = artSet.GetUInt(40968);
                                pPatchWorkGridSizeSpin.Value = artSet.GetUInt(40968);
                            }
                            // Item 40969 is read from artSet here. It is the same number that
                            // selected artSet inside imageEffectSet, but this lookup is on the
                            // nested set and does not depend on that one.
                            if (artSet.ItemExist(40969))
                            {
                                pPatchWorkBlurSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPatchWorkBlurSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPatchWorkBlurLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPatchWorkBlurSlider.Value = artSet.GetUInt(40969);
                                pPatchWorkBlurSpin.Value = artSet.GetUInt(40969);
                            }
                            break;
                        }
                    // Type 5 shows the film-grain-size group, fed from item 40970.
                    case 5:
                        {
                            Slider pFilmGrainSizeSlider = widget.Find("IDC_ArtFilmGrainSizeSlider", true) as Slider;
                            Spin pFilmGrainSizeSpin = widget.Find("IDC_ArtFilmGrainSizeSpin", true) as Spin;
                            Label pFilmGrainSizeLabel = widget.Find("IDC_ArtFilmGrainSizeLabel", true) as Label;
                            if (pFilmGrainSizeSlider == null || pFilmGrainSizeSpin == null || pFilmGrainSizeLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40970))
                            {
                                pFilmGrainSizeSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pFilmGrainSizeSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pFilmGrainSizeLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pFilmGrainSizeSlider.Value = artSet.GetUInt(40970);
                                pFilmGrainSizeSpin.Value = artSet.GetUInt(40970);
                            }
                            break;
                        }
                    // Type 6 shows the scaling group, fed from item 40971.
                    case 6:
                        {
                            Slider pScalingSlider = widget.Find("IDC_ArtScalingSlider", true) as Slider;
                            Spin pScalingSpin = widget.Find("IDC_ArtScalingSpin", true) as Spin;
                            Label pScalingLabel = widget.Find("IDC_ArtScalingLabel", true) as Label;
                            if (pScalingSlider == null || pScalingSpin == null || pScalingLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40971))
                            {
                                pScalingSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pScalingSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pScalingLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pScalingSlider.Value = artSet.GetUInt(40971);
                                pScalingSpin.Value = artSet.GetUInt(40971);
                            }
                            break;
                        }
                    // Type 7 shows the detail group, fed from item 40972.
                    case 7:
                        {
                            Slider pDetailSlider = widget.Find("IDC_ArtDetailSlider", true) as Slider;
                            Spin pDetailSpin = widget.Find("IDC_ArtDetailSpin", true) as Spin;
                            Label pDetailLabel = widget.Find("IDC_ArtDetailLabel", true) as Label;
                            if (pDetailSlider == null || pDetailSpin == null || pDetailLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40972))
                            {
                                pDetailSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pDetailSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pDetailLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pDetailSlider.Value = artSet.GetUInt(40972);
                                pDetailSpin.Value = artSet.GetUInt(40972);
                            }
                            break;
                        }
                    // Type 8 shows the smoothness group, fed from item 40973.
                    case 8:
                        {
                            Slider pSmoothnessSlider = widget.Find("IDC_ArtSmoothnessSlider", true) as Slider;
                            Spin pSmoothnessSpin = widget.Find("IDC_ArtSmoothnessSpin", true) as Spin;
                            Label pSmoothnessLabel = widget.Find("IDC_ArtSmoothnessLabel", true) as Label;
                            if (pSmoothnessSlider == null || pSmoothnessSpin == null || pSmoothnessLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40973))
                            {
                                pSmoothnessSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pSmoothnessSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pSmoothnessLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pSmoothnessSlider.Value = artSet.GetUInt(40973);
                                pSmoothnessSpin.Value = artSet.GetUInt(40973);
                            }
                            break;
                        }
                    // Type 9 needs both the distance and angle groups found before either is
                    // shown. Distance comes from item 40974 and angle from item 40975.
                    case 9:
                        {
                            Slider pDistanceSlider = widget.Find("IDC_ArtDistanceSlider", true) as Slider;
                            Spin pDistanceSpin = widget.Find("IDC_ArtDistanceSpin", true) as Spin;
                            Label pDistanceLabel = widget.Find("IDC_ArtDistanceLabel", true) as Label;
                            if (pDistanceSlider == null || pDistanceSpin == null || pDistanceLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            Slider pAngleSlider = widget.Find("IDC_ArtAngleSlider", true) as Slider;
                            Spin pAngleSpin = widget.Find("IDC_ArtAngleSpin", true) as Spin;
                            Label pAngleLabel = widget.Find("IDC_ArtAngleLabel", true) as Label;
                            if (pAngleSlider == null || pAngleSpin == null || pAngleLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            // Distance and angle are checked separately, so one can be visible
                            // while the other stays hidden.
                            if (artSet.ItemExist(40974))
                            {
                                pDistanceSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pDistanceSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pDistanceLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pDistanceSlider.Value = artSet.GetUInt(40974);
                                pDistanceSpin.Value = artSet.GetUInt(40974);
                            }
                            if (artSet.ItemExist(40975))
                            {
                                pAngleSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pAngleSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pAngleLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                // The angle is read with GetFloat and copied unscaled, unlike the
                                // transparency float, which is multiplied by 100. For example, a
                                // stored 45.0 shows as 45.
                                pAngleSlider.Value = artSet.GetFloat(40975);
                                pAngleSpin.Value = artSet.GetFloat(40975);
                            }
                            break;
                        }
                    // Type 10 shows the print-out-frequency group, fed from item 40976.
                    case 10:
                        {
                            Slider pPrintOutFrequencySlider = widget.Find("IDC_ArtPrintOutFrequencySlider", true) as Slider;
                            Spin pPrintOutFrequencySpin = widget.Find("IDC_ArtPrintOutFrequencySpin", true) as Spin;
                            Label pPrintOutFrequencyLabel = widget.Find("IDC_ArtPrintOutFrequencyLabel", true) as Label;
                            if (pPrintOutFrequencySlider == null || pPrintOutFrequencySpin == null || pPrintOutFrequencyLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40976))
                            {
                                pPrintOutFrequencySlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPrintOutFrequencySpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPrintOutFrequencyLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pPrintOutFrequencySlider.Value = artSet.GetUInt(40976);
                                pPrintOutFrequencySpin.Value = artSet.GetUInt(40976);
                            }
                            break;
                        }
                    // Type 11 needs both the water-color-radius and brush-size groups found before
                    // either is shown. They are fed from items 40977 and 40978.
                    case 11:
                        {
                            Slider pWaterColorRadiusSlider = widget.Find("IDC_ArtWaterColorRadiusSlider", true) as Slider;
                            Spin pWaterColorRadiusSpin = widget.Find("IDC_ArtWaterColorRadiusSpin", true) as Spin;
                            Label pWaterColorRadiusLabel = widget.Find("IDC_ArtWaterColorRadiusLabel", true) as Label;
                            if (pWaterColorRadiusSlider == null || pWaterColorRadiusSpin == null || pWaterColorRadiusLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            Slider pBrushSizeSlider = widget.Find("IDC_ArtBrushSizeSlider", true) as Slider;
                            Spin pBrushSizeSpin = widget.Find("IDC_ArtBrushSizeSpin", true) as Spin;
                            Label pBrushSizeLabel = widget.Find("IDC_ArtBrushSizeLabel", true) as Label;
                            if (pBrushSizeSlider == null || pBrushSizeSpin == null || pBrushSizeLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40977))
                            {
                                pWaterColorRadiusSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pWaterColorRadiusSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                // Here the values are assigned before the label is made visible.
                                // Each control still ends up visible with the item's value, as in
                                // the other cases.
                                pWaterColorRadiusSlider.Value = artSet.GetUInt(40977);
                                pWaterColorRadiusSpin.Value = artSet.GetUInt(40977);
                                pWaterColorRadiusLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                            }
                            // Brush size is handled apart from the radius, so either group can
                            // appear without the other.
                            if(artSet.ItemExist(40978))
                            {
                                pBrushSizeSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pBrushSizeSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pBrushSizeSlider.Value = artSet.GetUInt(40978);
                                pBrushSizeSpin.Value = artSet.GetUInt(40978);
                                pBrushSizeLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                            }
                            break;
                        }
                    // Type 12 reuses the local names from type 11 but looks up the separate sketch
                    // brush-size controls and reads item 40981. Each case's own braces keep the
                    // two sets of locals apart.
                    case 12:
                        {
                            Slider pBrushSizeSlider = widget.Find("IDC_ArtSketchBrushSizeSlider", true) as Slider;
                            Spin pBrushSizeSpin = widget.Find("IDC_ArtSketchBrushSizeSpin", true) as Spin;
                            Label pBrushSizeLabel = widget.Find("IDC_ArtSketchBrushSizeLabel", true) as Label;
                            if (pBrushSizeSlider == null || pBrushSizeSpin == null || pBrushSizeLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40981))
                            {
                                pBrushSizeSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pBrushSizeSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pBrushSizeLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pBrushSizeSlider.Value = artSet.GetUInt(40981);
                                pBrushSizeSpin.Value = artSet.GetUInt(40981);
                            }
                            break;
                        }
                    // Type 13 needs both the softness and warmth groups found before either is
                    // shown. They are fed from items 40982 and 40983.
                    case 13:
                        {
                            Slider pSoftnessSlider = widget.Find("IDC_ArtSoftnessSlider", true) as Slider;
                            Spin pSoftnessSpin = widget.Find("IDC_ArtSoftnessSpin", true) as Spin;
                            Label pSoftnessLabel = widget.Find("IDC_ArtSoftnessLabel", true) as Label;
                            if (pSoftnessSlider == null || pSoftnessSpin == null || pSoftnessLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            Slider pWarmthSlider = widget.Find("IDC_ArtWarmthSlider", true) as Slider;
                            Spin pWarmthSpin = widget.Find("IDC_ArtWarmthSpin", true) as Spin;
                            Label pWarmthLabel = widget.Find("IDC_ArtWarmthLabel", true) as Label;
                            if (pWarmthSlider == null || pWarmthSpin == null || pWarmthLabel == null)
                            {
                                artSet.Dispose();
                                artSet = null;
                                imageEffectSet = null;
                                return;
                            }
                            if (artSet.ItemExist(40982))
                            {
                                pSoftnessSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pSoftnessSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pSoftnessLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pSoftnessSlider.Value = artSet.GetUInt(40982);
                                pSoftnessSpin.Value = artSet.GetUInt(40982);
                            }
                            // Warmth is checked independently of softness, so a set holding only
                            // item 40983 shows just the warmth group.
                            if (artSet.ItemExist(40983))
                            {
                                pWarmthSlider.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pWarmthSpin.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pWarmthLabel.Visibility = Hnc.Controls.AttrType.Visibility.Visible;
                                pWarmthSlider.Value = artSet.GetUInt(40983);
                                pWarmthSpin.Value = artSet.GetUInt(40983);
                            }
                            break;
                        }
                }
                // This is the normal exit after the switch, including art types that have no case.
                // artSet is disposed here just as on the early returns, so it is released exactly
                // once on every path where it was obtained non-null.
                artSet.Dispose();
                artSet = null;
                imageEffectSet = null;
            }
        }
    }
}
