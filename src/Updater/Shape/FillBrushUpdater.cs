/*
 * Keeps the shape fill and outline panels in step with the current frame's UIHelper. Zone updaters
 * show or hide a zone based on whether the frame has a given action enabled. Header color buttons
 * take their color from a presentation item set and are checked when that color matches the
 * current fill or line color. Brush updaters fill solid-color, transparency, gradient-stop, angle
 * and rotate-with-shape controls from the brush parameter set. The Outline subclasses reuse their
 * fill bases and differ by passing true to GetBrushSet and SetRecentBrush, or by reading line data
 * instead of fill data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Hnc.Controls.Widgets;
using Hnc.Controls;
using Hnc.Office.Dlg;
using HclAppModule;
using HncParameterSetModule;
using System.Windows.Controls;
using System.Windows;
using Hnc.Office.Util;
using Hnc.Office.Controls;

namespace Hcl.Updater.Shape
{
    /// <summary>
    /// Base for header color buttons. OnUpdate loads the button's color from a presentation item
    /// set chosen by the button id, then OnCheckedColorButton compares it with the color from
    /// GetColorInfo, which subclasses override. Because the base GetColorInfo returns null, a
    /// button handled by this class itself ends up unchecked.
    /// </summary>
    class ZoneHeaderColorBaseUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            if (widget == null)
                return;

            ColorButton colorButton = null;
            if (widget is ColorButton)
                colorButton = widget as ColorButton;
            
            if (colorButton == null || colorButton.Id == null)
                return;

            int id = -1;
            // Maps the button id to an item id in the presentation set. An id not listed here
            // leaves id at -1, and that value is passed on to GetItemSet as it is.
            switch (colorButton.Id)
            {
                case "IDC_Bright": id = 40963;	break;
                case "IDC_Dark": id = 40962; break;
                case "IDC_Effect1": id = 40966; break;
                case "IDC_Effect2": id = 40967; break;
                case "IDC_Effect3": id = 40968; break;
                case "IDC_Effect4": id = 40969; break;
                case "IDC_Effect5": id = 40970; break;
            }

            // ToColorScheme's result is discarded here. A missing presentation set or item set
            // ends the update.
            HncParameterSet presentationSettingsSet = uiHelper.GetParameterSet(ParameterType.eParameterType_Presentation, -1, -1);
            if (presentationSettingsSet != null)
                ParameterSetUtil.ToColorScheme(presentationSettingsSet);

            if (presentationSettingsSet == null)
                return;

            // When the item set is absent, only the presentation set is disposed before returning,
            // and the button keeps the color it already had.
            HncParameterSet colorSchemeSet = presentationSettingsSet.GetItemSet(id);
            if (colorSchemeSet == null)
            {
                presentationSettingsSet.Dispose();
                return;
            }
            ColorInfo colorInfo = ParameterSetUtil.ToColorInfo(colorSchemeSet);

            // The color is stored on the button before the comparison, because
            // OnCheckedColorButton reads it back from colorButton.ColorInfo.
            colorButton.ColorInfo = colorInfo;
            OnCheckedColorButton(colorButton);

            // Both sets are disposed only after the color has been converted and applied.
            colorSchemeSet.Dispose();
            colorSchemeSet = null;
            presentationSettingsSet.Dispose();
            presentationSettingsSet = null;
        }

        /// <summary>
        /// Clears the check first, so the button stays unchecked on each early return. It is
        /// checked only when the button's Argb equals the current color's Argb: a button at
        /// 0xFF0000FF against a current color of 0xFF0000FF becomes checked, and any other value
        /// leaves it unchecked.
        /// </summary>
        protected virtual void OnCheckedColorButton(ColorButton colorButton)
        {
            ColorInfo colorInfo = GetColorInfo();

            colorButton.IsChecked = false;
            if (colorInfo == null)
                return;

            if (colorButton == null || colorButton.Id == null)
                return;

            if (colorButton.ColorInfo == null)
                return;
            
            // Only for preset-color buttons is the current color given the button's scheme
            // reference before the Argb values are compared; other color types are compared as
            // GetColorInfo returned them.
            if (colorButton.ColorInfo.Type == ColorInfoType.PresetColor)
                colorInfo.ColorSchemeRef = colorButton.ColorInfo.ColorSchemeRef;

            colorButton.IsChecked = colorButton.ColorInfo.Argb == colorInfo.Argb;
        }

        /// <summary>
        /// Supplies the color the header buttons are compared against; null means no button is
        /// checked.
        /// </summary>
        protected virtual ColorInfo GetColorInfo()
        {
            return null;
        }
    }

    /// <summary>
    /// Shows the fill zone while the frame reports its action as enabled and hides it otherwise.
    /// With no current frame, the visibility is left unchanged.
    /// </summary>
    class ShapeFillZoneUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            if (frame.IsEnabledAction(45443))
                widget.Visibility = AttrType.Visibility.Show;
            else
                widget.Visibility = AttrType.Visibility.Hide;
        }
    }

    /// <summary>
    /// Compares header buttons with the current fill color read from the FillColor parameter set.
    /// The set is disposed after conversion, and null is returned when the frame, helper or set is
    /// missing.
    /// </summary>
    class FillZoneHeaderColorUpdater : ZoneHeaderColorBaseUpdater
    {
        protected override ColorInfo GetColorInfo()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            ColorInfo colorInfo = null;
            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.eParameterType_FillColor, -1, -1);
            if (set != null)
            {
                colorInfo = ParameterSetUtil.ToColorInfo(set);
                set.Dispose();
                set = null;
            }
            return colorInfo;
        }
    }

    /// <summary>
    /// Same visibility rule as the fill zone, but it queries a different action, so each zone can
    /// be shown on its own.
    /// </summary>
    class ShapeLineZoneUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            if (frame.IsEnabledAction(45451))
                widget.Visibility = AttrType.Visibility.Show;
            else
                widget.Visibility = AttrType.Visibility.Hide;
        }
    }

    /// <summary>
    /// Compares header buttons with the current line color read from the LineColor parameter set,
    /// with the same null handling as the fill version.
    /// </summary>
    class OutlineZoneHeaderColorUpdater : ZoneHeaderColorBaseUpdater
    {
        protected override ColorInfo GetColorInfo()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            ColorInfo colorInfo = null;
            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.eParameterType_LineColor, -1, -1);
            if (set != null)
            {
                colorInfo = ParameterSetUtil.ToColorInfo(set);
                set.Dispose();
                set = null;
            }
            return colorInfo;
        }
    }

    /// <summary>
    /// Base for brush widgets. GetParameterSet asks the helper for the brush set with false, and
    /// SetRecentBrush records a set with false. Outline subclasses override both to pass true
    /// instead.
    /// </summary>
    class BrushUpdater : HclUpdater
    {
        protected bool isTextTab = false;

        protected virtual HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            // Returns null when the frame or helper is missing; otherwise it returns whatever
            // GetBrushSet yields.
            HncParameterSet set = uiHelper.GetBrushSet(false);

            return set;
        }

        protected virtual void SetRecentBrush(HncParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            uiHelper.SetRecentBrush(set, false);
        }
    }

    /// <summary>
    /// Fills a solid-brush widget from the solid item of the brush set. A number editor receives
    /// the transparency as a percentage. A color button that is not a color picker receives the
    /// solid color with the presentation color scheme attached.
    /// </summary>
    class SolidBrushUpdater : BrushUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
                return;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            HncParameterSet solidSet = GetParameterSet();
            if (solidSet == null)
                return;

            // A brush set without the solid item leaves the widget untouched.
            if (!solidSet.ItemExist(40963))
            {
                solidSet = null;
                return;
            }

            HncParameterSet itemSet = solidSet.GetItemSet(40963);
            if (itemSet == null)
            {
                solidSet = null;
                return;
            }

            if (widget is INumberEditable)
            {
                INumberEditable numberEditable = widget as INumberEditable;
                if (numberEditable != null)
                {
                    float alpha = 0.0f;
                    if (itemSet.ItemExist(40961))
                    {
                        // The stored value is scaled by 100 for display, so 0.25 shows as 25. When
                        // the value item is absent, the editor is put into its don't-care state
                        // instead.
                        alpha = itemSet.GetFloat(40961) * 100.0f;
                        numberEditable.Value = Convert.ToDouble(alpha);
                    }
                    else
                        numberEditable.IsDontCare = true;
                }
            }
            else if (!(widget is ColorPicker) && widget is ColorButton)
            {
                // The condition above skips any widget that is a ColorPicker, even one that is
                // also a ColorButton.
                ColorButton colorButton = widget as ColorButton;

                ColorInfo colorInfo = null;
                // Without the color item, colorInfo stays null, and the button is given a null
                // color below.
                if (itemSet.ItemExist(40962)) 
                {
                    HncParameterSet colorInfoSet = itemSet.GetItemSet(40962);
                    colorInfo = ParameterSetUtil.ToColorInfo(colorInfoSet);
                    colorInfoSet.Dispose();
                    colorInfoSet = null;

                    // The presentation set's color scheme is read on each update and attached as
                    // the color's scheme reference. With no presentation set, the reference is
                    // left as ToColorInfo set it.
                    HncParameterSet presentationSettingsSet = uiHelper.GetParameterSet(ParameterType.eParameterType_Presentation, -1, -1);
                    ColorScheme colorScheme = null;
                    if (presentationSettingsSet != null)
                    {
                        colorScheme = ParameterSetUtil.ToColorScheme(presentationSettingsSet);
                        colorInfo.ColorSchemeRef = colorScheme;
                        presentationSettingsSet.Dispose();
                        presentationSettingsSet = null;
                    }

                    // The brush is recorded as recent only while the widget is visible and a color
                    // item exists.
                    if (widget.IsVisible)
                        SetRecentBrush(solidSet);
                }
                // IsEventLock is held only for this one assignment and cleared right after it.
                colorButton.IsEventLock = true;
                colorButton.ColorInfo = colorInfo;
                colorButton.IsEventLock = false;
            }
                        
            // The item set is disposed whichever widget branch ran; solidSet is only dereferenced.
            itemSet.Dispose();
            itemSet = null;
            solidSet = null;
        }
    }

    /// <summary>
    /// Reads and records the outline brush by passing true to the helper. GetParameterSet also
    /// returns null when the set has no solid item, which OnUpdate treats as nothing to show.
    /// </summary>
    class OutlineSolidBrushUpdater : SolidBrushUpdater
    {
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSet solidSet = null;
            solidSet = uiHelper.GetBrushSet(true);
            if (solidSet == null)
                return null;

            if (!solidSet.ItemExist(40963))
            {
                solidSet = null;
                return null;
            }

            return solidSet;
        }

        protected override void SetRecentBrush(HncParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            uiHelper.SetRecentBrush(set, true);
        }
    }

    /// <summary>
    /// Loads the gradient stops of the brush's gradient item into a compound widget and fills its
    /// children, found by id: slider, add and delete buttons, stop combo, and the selected stop's
    /// position, color, picker and transparency controls.
    /// </summary>
    class GradientBrushUpdater : BrushUpdater
    {
        /// <summary>
        /// Called when the gradient item set or its stop array is missing. It only disables the
        /// widget; nothing in this class re-enables it.
        /// </summary>
        private void DisableWidget(Widget widget)
        {
            if (widget == null)
                return;

            widget.IsEnabled = false;
        }

        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
                return;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;
            HncParameterSet gradientSet = GetParameterSet();
            if (gradientSet == null)
                return;                

            // A brush without the gradient item leaves the widget as it is. A gradient item with
            // no stop array disables the widget below.
            if (!gradientSet.ItemExist(40964))
            {
                gradientSet = null;
                return;
            }

            HncParameterSet itemSet = gradientSet.GetItemSet(40964);
            if (itemSet == null)
            {
                DisableWidget(widget);
                gradientSet = null;
                return;
            }

            if (!itemSet.ItemExist(40968))
            {
                DisableWidget(widget);
                itemSet.Dispose();
                itemSet = null;
                gradientSet = null;
                return;
            }
            HncParameterArray array = itemSet.GetItemArray(40968);
            int arrayCount = array.GetCount();
            GradientStopData[] gradientStopData = new GradientStopData[arrayCount];

            // Each stop reads its offset, an alpha scaled by 100, and a color, and the
            // presentation scheme is fetched again for every stop. For example, offset 0.5 and
            // alpha 0.3 give a stop at 0.5 with Alpha 30.
            for (int i = 0 ; i < arrayCount ; ++i)
            {
                HncParameterSet colorSet = array.GetItemSet(i);
                float offset = colorSet.GetFloat(40963);
                float alpha = colorSet.GetFloat(40962) * 100.0f;
                HncParameterSet colorSchemeSet = colorSet.GetItemSet(40961);
                ColorInfo colorInfo = ParameterSetUtil.ToColorInfo(colorSchemeSet);
                colorSet.Dispose();
                colorSet = null;
                colorSchemeSet.Dispose();
                colorSchemeSet = null;

                HncParameterSet presentationSettingsSet = uiHelper.GetParameterSet(ParameterType.eParameterType_Presentation, -1, -1);
                ColorScheme colorScheme = null;
                if (presentationSettingsSet != null)
                {
                    colorScheme = ParameterSetUtil.ToColorScheme(presentationSettingsSet);
                    presentationSettingsSet.Dispose();
                    presentationSettingsSet = null;
                }
                // A stop whose color converts to null leaves its array slot null.
                if (colorInfo != null)
                {
                    colorInfo.ColorSchemeRef = colorScheme;
                    GradientStopData gradientStop = new GradientStopData(colorInfo, offset);
                    gradientStopData[i] = gradientStop;
                    gradientStopData[i].Alpha = alpha;
                }
            }
            array.Dispose();
            array = null;

            if (gradientStopData.Length != arrayCount)
                return;

            GradationSlider gradationSlider = widget.Find("IDC_GradationSlider") as GradationSlider;
            if (gradationSlider != null)
                gradationSlider.SetGradientStopsData(gradientStopData);

            Hnc.Controls.Widgets.Button addStop = widget.Find("IDC_GradationAddStop") as Hnc.Controls.Widgets.Button;
            if (addStop != null && gradationSlider != null)
            {
                // Add is disabled once the stop count reaches the slider's maximum. With a maximum
                // of 10, ten stops disable it and nine enable it.
                if (gradationSlider.MaxGradientStops <= arrayCount)
                    addStop.IsEnabled = false;
                else
                    addStop.IsEnabled = true;
            }
            Hnc.Controls.Widgets.Button deleteStop = widget.Find("IDC_GradationDeleteStop") as Hnc.Controls.Widgets.Button;
            if (deleteStop != null && gradationSlider != null)
            {
                // Delete is disabled at or below the slider's minimum. With a minimum of 2, two
                // stops disable it and three enable it.
                if (arrayCount <= gradationSlider.MinGradientStops)
                    deleteStop.IsEnabled = false;
                else
                    deleteStop.IsEnabled = true;
            }

            int selectedIndex = 0;
            Combo gradationStopsCombo = widget.Find("IDC_GradationStopsCombo") as Combo;
            if (gradationStopsCombo != null)
            {
                // The combo is cleared and rebuilt on every update, so the selection is taken from
                // the slider first and falls back to 0 when there is no slider or the index is out
                // of range. Items get the localized label plus a 1-based number with 0-based
                // values, so three stops give label1, label2 and label3 with values 0, 1 and 2.
                selectedIndex = gradationSlider != null ? gradationSlider.GetSelectedGradientStopIndex() : 0;
                string strGrdientStop = HclApp.StringManager.GetString("IDS_GradientStop");
                gradationStopsCombo.RemoveAll();
                for (int j = 0; j < arrayCount; j++)
                {
                    gradationStopsCombo.AddItem(new Hnc.Controls.Data(strGrdientStop + (j + 1), null, j));
                }
                if (selectedIndex >= 0 && selectedIndex < arrayCount)
                    gradationStopsCombo.SelectedIndex = selectedIndex;
                else
                    gradationStopsCombo.SelectedIndex = 0;
            }
            
            // Without a combo, or with the selection out of range, the per-stop controls are left
            // as they are and the brush is not recorded as recent.
            if (gradationStopsCombo == null || gradationStopsCombo.SelectedIndex >= arrayCount || gradationStopsCombo.SelectedIndex < 0)
                return;

            Spin gradientPosition = widget.Find("IDC_GradationPosition") as Spin;
            if (gradientPosition != null)
                gradientPosition.Value = gradientStopData[gradationStopsCombo.SelectedIndex].Offset * 100.0;

            ColorButton gradationStopColor = widget.Find("IDC_GradationStopColor") as ColorButton;
            if (gradationStopColor != null)
            {
                // The display color is built through the ColorInfo constructor, and the ColorClick
                // effect is removed from that new instance before it is shown.
                ColorInfo colorInfo = new ColorInfo(gradientStopData[gradationStopsCombo.SelectedIndex].ColorInfo);
                if (colorInfo.ColorEffect != null)
                    colorInfo.ColorEffect.Remove(ColorEffectType.ColorClick);
                gradationStopColor.ColorInfo = colorInfo;
            }

            ColorPicker colorPicker = widget.Find("IDC_GradationStopColorPicker") as ColorPicker;
            if (colorPicker != null)
            {
                ColorInfo colorInfo = new ColorInfo(gradientStopData[gradationStopsCombo.SelectedIndex].ColorInfo);
                if (colorInfo.ColorEffect != null)
                    colorInfo.ColorEffect.Remove(ColorEffectType.ColorClick);

                colorPicker.CurrentColor = colorInfo;
            }

            INumberEditable gradientStopTransparencySlider = widget.Find("IDC_GradientStopTransparencySlider") as INumberEditable;
            // Both the slider and the spin show the stop's Alpha, which was already scaled by 100
            // in the loop.
            if (gradientStopTransparencySlider != null)
                gradientStopTransparencySlider.Value = gradientStopData[gradationStopsCombo.SelectedIndex].Alpha;

            INumberEditable gradientStopTransparencySpin = widget.Find("IDC_GradientStopTransparencySpin") as INumberEditable;
            if (gradientStopTransparencySpin != null)
                gradientStopTransparencySpin.Value = gradientStopData[gradationStopsCombo.SelectedIndex].Alpha;
            
            // The gradient brush is recorded as recent only after every control has been filled.
            SetRecentBrush(gradientSet);
            itemSet.Dispose();
            itemSet = null;
            gradientSet = null;
        }
    }

    class OutlineGradientBrushUpdater : GradientBrushUpdater
    {
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSet gradientSet = uiHelper.GetBrushSet(true);
            if (gradientSet == null)
                return null;

            if (!gradientSet.ItemExist(40964))
            {
                gradientSet = null;
                return null;
            }

            return gradientSet;
        }

        protected override void SetRecentBrush(HncParameterSet set)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            uiHelper.SetRecentBrush(set, true);
        }
    }

    /// <summary>
    /// Selects the line's gradient preset. The helper returns an index and a flag: true maps to
    /// group 0 and false to group 1. The index is returned only when that group equals this list's
    /// group, otherwise -1. For example, (3, true) returns 3 for a group-0 list and -1 for a
    /// group-1 list.
    /// </summary>
    class OutlineGradationListUpdater : FillGradationListUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            if (id == null)
                return -1;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return -1;

            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
                return -1;

            KeyValuePair<int, bool> index = helper.GetGradientBrushIndex(ParameterType.eParameterType_Line);

            int mode = index.Value == true ? 0 : 1;
            int selected = index.Key;

            int groupIndex = OnGetGroupIndex(id);

            if (mode == groupIndex)
                return selected;
            else
                return -1;
        }
    }

    /// <summary>
    /// Enables the angle spin only when the gradient type item is 0, showing the stored angle or
    /// don't-care. A missing type, or any other type, disables it and shows don't-care.
    /// </summary>
    class GradientBrushAngleUpdater : BrushUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
                return;

            HncParameterSet gradientSet = GetParameterSet();
            if (gradientSet == null)
                return;

            if (!gradientSet.ItemExist(40964))
            {
                gradientSet = null;
                return;
            }

            HncParameterSet itemSet = gradientSet.GetItemSet(40964);
            if (itemSet == null)
            {
                gradientSet = null;
                return;
            }

            Spin gradientAngle = widget as Spin;
            if (gradientAngle == null)
            {
                itemSet.Dispose();
                itemSet = null;
                gradientSet = null;
                return;
            }

            // -1 stands for a missing type item, so that case falls into the disabled branch.
            int fillType = itemSet.ItemExist(40961) ? itemSet.GetInt(40961) : -1;

            if (fillType < 0)
            {
                gradientAngle.IsDontCare = true;
                gradientAngle.IsEnabled = false;
            }
            else if (gradientAngle != null && (fillType == 0))
            {
                gradientAngle.IsEnabled = true;
                if (itemSet.ItemExist(40962))
                    gradientAngle.Value = itemSet.GetFloat(40962);
                else
                    gradientAngle.IsDontCare = true;
            }
            else
            {
                gradientAngle.IsDontCare = true;
                gradientAngle.IsEnabled = false;
            }
            itemSet.Dispose();
            itemSet = null;
            gradientSet = null;
        }
    }

    /// <summary>
    /// Only the brush source is overridden, because this updater never records a recent brush.
    /// </summary>
    class OutlineGradientBrushAngleUpdater : GradientBrushAngleUpdater
    {
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSet gradientSet = null;
            gradientSet = uiHelper.GetBrushSet(true);
            if (gradientSet == null)
                return null;

            if (!gradientSet.ItemExist(40964))
            {
                gradientSet = null;
                return null;
            }

            return gradientSet;
        }
    }

    /// <summary>
    /// Sets the rotate-with-shape check from the gradient item, and disables it for type 3.
    /// Afterwards the whole widget is enabled only when the helper reports no selected chart form
    /// (-1), which replaces the enabled state set above.
    /// </summary>
    class GradientBrushRotateWithShapeUpdater : BrushUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
                return;

            HncParameterSet gradientSet = GetParameterSet();
            if (gradientSet == null)
                return;

            if (!gradientSet.ItemExist(40964))
            {
                gradientSet = null;
                return;
            }

            HncParameterSet itemSet = gradientSet.GetItemSet(40964);
            if (itemSet == null)
            {
                gradientSet = null;
                return;
            }

            // A missing type item counts as 0, so the check stays enabled and is read from its
            // item.
            int fillType = 0;
            if (itemSet.ItemExist(40961))
                fillType = itemSet.GetInt(40961);

            if (widget is Check)
            {
                Check advanceCheck = widget as Check;
                if (advanceCheck != null)
                {
                    if (fillType == 3)
                        advanceCheck.IsEnabled = false;
                    else
                    {
                        int rotateWithShape = itemSet.GetInt(40967);
                        // Only a stored 1 checks the box; every other value unchecks it.
                        advanceCheck.IsChecked = rotateWithShape == 1 ? true : false;
                        advanceCheck.IsEnabled = true;
                    }
                }
            }

            itemSet.Dispose();
            itemSet = null;
            gradientSet = null;

            // This step runs even when the widget is not a Check and even when the gradient data
            // was read successfully.
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            widget.IsEnabled = uiHelper.GetSelectedChartForm() == -1;
        }
    }
    /// <summary>
    /// Enables the widget only when GetSelectedChartForm returns -1; the widget is left unchanged
    /// when the frame or helper is missing.
    /// </summary>
    class ImageBrushRotateWithShapeUpdater : BrushUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget == null)
                return;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            widget.IsEnabled = uiHelper.GetSelectedChartForm() == -1;
        }
    }
}
