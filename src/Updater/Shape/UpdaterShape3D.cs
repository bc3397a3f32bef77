/*
 * Drives the enabled state, visibility, checked state and list selection of shape-effect controls:
 * reflection, bevel, glow, soft edge, 3D rotation, material, lighting, fill overlay and shadow.
 * Each override starts from HclApp.Instance.Current and its UIHelper. When the frame or helper is
 * missing it returns false or -1, or leaves the widget as it was. Zone-header updaters uncheck
 * five IDC_Effect buttons in a panel and then check the one that matches an index from the helper.
 * Category list updaters return an item index only when the category key from the helper matches
 * the list's own id. Many classes are empty subclasses that reuse a parent's logic under another
 * name.
 */
namespace Hcl.Updater.Shape
{
    using Hnc.Controls;
    using static Hnc.Controls.AttrType;
    using Hnc.Controls.Panels;
    using Hnc.Controls.Views;
    using Hnc.Controls.Widgets;
    using System;
    using HclAppModule;

    /// <summary>
    /// Enables the reflection button by asking the current frame whether the action code passed to
    /// IsEnabledAction is enabled. With no current frame the button is reported disabled.
    /// </summary>
    internal class ShapeReflectionButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame current = HclApp.Instance.Current;
            // Without a current frame there is no action state to ask, so false is returned rather
            // than touching a null frame.
            if (current == null)
            {
                return false;
            }
            return current.IsEnabledAction(0xb21e);
        }
    }

    /// <summary>
    /// Same pattern as the shape reflection button. Only the action code handed to IsEnabledAction
    /// differs.
    /// </summary>
    internal class PictureReflectionButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return false;
            }
            return current.IsEnabledAction(0xb24c);
        }
    }

    /// <summary>
    /// Supplies the selected item of an editable list from the helper's effect index for this
    /// updater's ActionId. A missing frame or helper gives -1, so no item is selected. The
    /// soft-edge, bevel-top and bevel-bottom list updaters inherit this unchanged.
    /// </summary>
    internal class ShapeReflectionListUpdater : HclSelectEditableUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return -1;
            }
            UIHelper hclUIHelper = current.GetUIHelper();
            if (hclUIHelper == null)
            {
                return -1;
            }
            // The id argument is ignored, so every list bound to this updater receives the same
            // index. The helper is queried with whatever ActionId the base class holds.
            return hclUIHelper.GetShapeEffectUIIndex(base.ActionId);
        }
    }

    /// <summary>
    /// Bevel button: its enabled state comes from the frame's action check, and its visibility
    /// follows the 3D engine flags.
    /// </summary>
    internal class ShapeBevelButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return false;
            }
            return current.IsEnabledAction(0xb19e);
        }

        /// <summary>
        /// Only Button widgets are affected. If the widget is not a Button, or the frame or helper
        /// is missing, the previous visibility stays as it was.
        /// </summary>
        protected override void OnVisible(Widget widget)
        {
            Button button = widget as Button;
            if (button != null)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        // Both flags must hold for the button to show. For example, the 3D engine
                        // enabled with IsEnableSp3D false collapses the button.
                        if (hclUIHelper.IsEnable3DEngine() && hclUIHelper.IsEnableSp3D())
                        {
                            button.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            button.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Inherits OnVisible from the bevel updater, so the rotation button follows the same 3D-engine
    /// visibility rule. Only the action code used for enabling differs.
    /// </summary>
    internal class ShapeRotation3DButtonUpdater : ShapeBevelButtonUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return false;
            }
            return current.IsEnabledAction(0xb19d);
        }
    }

    /// <summary>
    /// Glow button: enabled exactly when the current frame reports its action enabled, and disabled
    /// without a frame.
    /// </summary>
    internal class ShapeGlowButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return false;
            }
            return current.IsEnabledAction(0xb195);
        }
    }

    /// <summary>
    /// Soft-edge button: the same enable rule as the glow button, with its own action code.
    /// </summary>
    internal class ShapeSoftEdgeButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return false;
            }
            return current.IsEnabledAction(0xb197);
        }
    }

    /// <summary>
    /// Empty subclass that reuses the reflection list's selection logic. It differs only by the
    /// ActionId it carries into GetShapeEffectUIIndex.
    /// </summary>
    internal class ShapeSoftEdgeListUpdater : ShapeReflectionListUpdater
    {
    }

    /// <summary>
    /// Fill overlay linear control: enabled from the frame's action check, and false when no frame
    /// is current.
    /// </summary>
    internal class ShapeFillOverlayLinearUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return false;
            }
            return current.IsEnabledAction(0xb273);
        }
    }

    /// <summary>
    /// Owner-drawn list with two groups, the sample group (0) and the user group (1). Captions,
    /// counts and selection all come from the string manager and the helper.
    /// </summary>
    internal class ShapeFillOverlayListUpdater : HclListOwnerDrawUpdater
    {
        public ShapeFillOverlayListUpdater()
        {
            // 0x2b is 43, so each drawn item image is 43 by 43 in the base class's units.
            base.ImageWidth = 0x2b;
            base.ImageHeight = 0x2b;
        }

        /// <summary>
        /// Builds a caption as a localized prefix followed by the one-based item number. For
        /// example, group 0, item 2 yields the sample prefix followed by "3". Any group other than
        /// 0, including -1, uses the user prefix.
        /// </summary>
        protected override string OnGetDrawItemCaption(int groupIndex, int itemIndex)
        {
            if (groupIndex == 0)
            {
                return HclApp.StringManager.GetString("IDS_FillOverlaySample", false) + (itemIndex + 1);
            }
            return (HclApp.StringManager.GetString("IDS_FillOverlayUser", false) + (itemIndex + 1));
        }

        /// <summary>
        /// Maps the list id to its group. A null or unrecognised id gives -1.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            if (id != null)
            {
                if (id == "IDC_Sample")
                {
                    return 0;
                }
                if (id == "IDC_User")
                {
                    return 1;
                }
            }
            return -1;
        }

        /// <summary>
        /// The item count for each group comes from GetFillOverlayCount with the same 0/1 group
        /// numbering as OnGetGroupIndex. A missing frame or helper, or an unknown id, gives -1.
        /// </summary>
        protected override int OnGetItemCount(string id)
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return -1;
            }
            UIHelper hclUIHelper = current.GetUIHelper();
            if (hclUIHelper == null)
            {
                return -1;
            }
            if (id != null)
            {
                if (id == "IDC_Sample")
                {
                    return hclUIHelper.GetFillOverlayCount(0);
                }
                if (id == "IDC_User")
                {
                    return hclUIHelper.GetFillOverlayCount(1);
                }
            }
            return -1;
        }

        /// <summary>
        /// Selection works as in the reflection list: the helper's effect index for this ActionId
        /// is returned for any id.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return -1;
            }
            UIHelper hclUIHelper = current.GetUIHelper();
            if (hclUIHelper == null)
            {
                return -1;
            }
            return hclUIHelper.GetShapeEffectUIIndex(base.ActionId);
        }

        /// <summary>
        /// Clears the selection when the list is initialised so no item starts highlighted. A null
        /// list is skipped.
        /// </summary>
        protected override void OnInitList(Hnc.Controls.Widgets.List list)
        {
            if (list != null)
            {
                list.SelectedIndex = -1;
            }
        }
    }

    /// <summary>
    /// Empty subclass that uses the reflection list's selection logic for the bevel-top list.
    /// </summary>
    internal class ShapeBevelTopListUpdater : ShapeReflectionListUpdater
    {
    }

    /// <summary>
    /// Empty subclass that uses the reflection list's selection logic for the bevel-bottom list.
    /// </summary>
    internal class ShapeBevelBottomListUpdater : ShapeReflectionListUpdater
    {
    }

    /// <summary>
    /// The material gallery is split into three lists, Standard (0), SpecialEffect (1) and
    /// Translucent (2), each bound by id. The helper reports one (category, item) pair, so at most
    /// one of the three lists shows a selection.
    /// </summary>
    internal class ShapeEffect3DMaterialListUpdater : HclSelectEditableUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            if (id != null)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper == null)
                    {
                        return -1;
                    }
                    // Key is the category and Value is the item index within it.
                    System.Collections.Generic.KeyValuePair<int, int> pair = hclUIHelper.GetShape3DMaterialIndex();
                    int key = pair.Key;
                    int itemIndex = pair.Value;
                    int listCategory = -1;
                    // An unknown id leaves listCategory at -1; that matches nothing unless the
                    // helper itself returns Key -1.
                    if (id.Equals("IDC_Standard"))
                    {
                        listCategory = 0;
                    }
                    else if (id.Equals("IDC_SpecialEffect"))
                    {
                        listCategory = 1;
                    }
                    else if (id.Equals("IDC_Translucent"))
                    {
                        listCategory = 2;
                    }
                    // For example, if the helper returns (1, 4), the IDC_SpecialEffect list
                    // selects item 4 while IDC_Standard and IDC_Translucent get -1.
                    if (key == listCategory)
                    {
                        return itemIndex;
                    }
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// Light presets use four categories: Neutral 0, Warm 1, Cool 2 and SpecialEffect 3.
    /// IDC_SpecialEffect means category 3 here, whereas the material updater maps it to 1.
    /// </summary>
    internal class ShapeEffect3DLightListUpdater : HclSelectEditableUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            if (id != null)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper == null)
                    {
                        return -1;
                    }
                    System.Collections.Generic.KeyValuePair<int, int> pair = hclUIHelper.GetShape3DLightIndex();
                    int key = pair.Key;
                    int itemIndex = pair.Value;
                    int listCategory = -1;
                    if (id.Equals("IDC_Neutral"))
                    {
                        listCategory = 0;
                    }
                    else if (id.Equals("IDC_Warm"))
                    {
                        listCategory = 1;
                    }
                    else if (id.Equals("IDC_Cool"))
                    {
                        listCategory = 2;
                    }
                    else if (id.Equals("IDC_SpecialEffect"))
                    {
                        listCategory = 3;
                    }
                    // For example, a helper pair of (3, 2) selects item 2 only in the
                    // IDC_SpecialEffect list. The Neutral, Warm and Cool lists return -1.
                    if (key == listCategory)
                    {
                        return itemIndex;
                    }
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// Rotation presets use three categories, Parallel 0, Perspective 1 and Oblique 2, with the
    /// same key-match rule as the material and light lists.
    /// </summary>
    internal class ShapeRotation3DListUpdater : HclSelectEditableUpdater
    {
        protected override int OnGetSelectedIndex(string id)
        {
            if (id != null)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper == null)
                    {
                        return -1;
                    }
                    // Key is the category and Value the item index, as with the material and light
                    // pairs.
                    System.Collections.Generic.KeyValuePair<int, int> pair = hclUIHelper.GetShape3DRoationIndex();
                    int key = pair.Key;
                    int itemIndex = pair.Value;
                    int listCategory = -1;
                    if (id.Equals("IDC_Parallel"))
                    {
                        listCategory = 0;
                    }
                    else if (id.Equals("IDC_Perspective"))
                    {
                        listCategory = 1;
                    }
                    else if (id.Equals("IDC_Oblique"))
                    {
                        listCategory = 2;
                    }
                    if (key == listCategory)
                    {
                        return itemIndex;
                    }
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// Drives the "none" entry of an effect gallery from the frame's checked state for this
    /// ActionId. Checkable widgets mirror it, select-editable widgets select item 0 or -1, and any
    /// other widget type is left alone.
    /// </summary>
    internal class ShapeEffectNoneUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            // ICheckable is tested first, so a widget that implements both interfaces is handled
            // as a checkable.
            if (widget is ICheckable)
            {
                ICheckable checkable = widget as ICheckable;
                checkable.IsChecked = this.OnIsChecked();
            }
            else if (widget is ISelectEditable)
            {
                ISelectEditable editable = widget as ISelectEditable;
                if (this.OnIsChecked())
                {
                    // Item 0 is selected while the action is checked. Otherwise the selection is
                    // cleared to -1.
                    editable.SelectedIndex = 0;
                }
                else
                {
                    editable.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Virtual so a subclass can supply its own checked rule. It returns false when no frame is
        /// current.
        /// </summary>
        protected virtual bool OnIsChecked()
        {
            HclFrame current = HclApp.Instance.Current;
            if (current == null)
            {
                return false;
            }
            return current.IsCheckedAction(base.ActionId);
        }
    }

    /// <summary>
    /// Marks which of five shadow preset buttons in a header panel is current, based on the
    /// helper's shadow pair.
    /// </summary>
    internal class ShapeShadowZoneHeaderUpdater : HclUpdater
    {
        /// <summary>
        /// Chooses text-shadow queries when true and shape-shadow queries when false. It is not
        /// assigned in this file, so it keeps its default of false unless a subclass sets it.
        /// </summary>
        protected bool isTextTab;

        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget is Panel)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        // The pair is read with Value as the group and Key as the index within it.
                        // This is the reverse of the material and light pairs, where Key is the
                        // category.
                        System.Collections.Generic.KeyValuePair<int, int> pair = this.isTextTab ? hclUIHelper.GetTextShadowIndex() : hclUIHelper.GetShapeShadowIndex();
                        int presetGroup = pair.Value;
                        int presetIndex = pair.Key;
                        // A button's position in this array is the preset index it represents.
                        string[] strArray = new string[] { "IDC_Effect1", "IDC_Effect2", "IDC_Effect3", "IDC_Effect4", "IDC_Effect5" };
                        // All five buttons are unchecked first, so a previous selection never
                        // lingers and at most one ends up checked.
                        foreach (string str in strArray)
                        {
                            View view = ((Panel) widget).Find(str, true);
                            (view as ICheckable).IsChecked = false;
                        }
                        // Only presets in group 0 have header buttons. Any other group leaves all
                        // five unchecked.
                        if (presetGroup == 0)
                        {
                            int index = -1;
                            // Indices 0 to 4 map to themselves. Any other value keeps -1 and
                            // checks nothing.
                            switch (presetIndex)
                            {
                                case 0:
                                    index = 0;
                                    break;

                                case 1:
                                    index = 1;
                                    break;

                                case 2:
                                    index = 2;
                                    break;

                                case 3:
                                    index = 3;
                                    break;

                                case 4:
                                    index = 4;
                                    break;
                            }
                            // The range check keeps the array lookup within the five ids when the
                            // switch left -1.
                            if ((index >= 0) && (index < strArray.Length))
                            {
                                View view2 = ((Panel) widget).Find(strArray[index], true);
                                (view2 as ICheckable).IsChecked = true;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Collapses the reflection zone whenever GetSelectedChartForm returns anything other than -1,
    /// and shows it on -1. A missing frame or helper leaves visibility unchanged.
    /// </summary>
    internal class ShapeReflectionZoneUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            HclFrame current = HclApp.Instance.Current;
            if (current != null)
            {
                UIHelper hclUIHelper = current.GetUIHelper();
                if (hclUIHelper != null)
                {
                    if (hclUIHelper.GetSelectedChartForm() != -1)
                    {
                        widget.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        widget.Visibility = Visibility.Visible;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks the reflection preset button that matches the helper's effect index for this
    /// ActionId, after clearing all five.
    /// </summary>
    internal class ShapeReflectionZoneHeaderUpdater : HclUpdater
    {
        /// <summary>
        /// When true, GetTextEffectUIIndex is used instead of GetShapeEffectUIIndex. It defaults to
        /// false in this file.
        /// </summary>
        protected bool isTextTab;

        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget is Panel)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        int effectIndex = this.isTextTab ? hclUIHelper.GetTextEffectUIIndex(base.ActionId) : hclUIHelper.GetShapeEffectUIIndex(base.ActionId);
                        string[] strArray = new string[] { "IDC_Effect1", "IDC_Effect2", "IDC_Effect3", "IDC_Effect4", "IDC_Effect5" };
                        foreach (string str in strArray)
                        {
                            View view = ((Panel) widget).Find(str, true);
                            (view as ICheckable).IsChecked = false;
                        }
                        int index = -1;
                        // Identity mapping for indices 0 to 4. For example, index 3 checks
                        // IDC_Effect4, and any other value leaves every button unchecked.
                        switch (effectIndex)
                        {
                            case 0:
                                index = 0;
                                break;

                            case 1:
                                index = 1;
                                break;

                            case 2:
                                index = 2;
                                break;

                            case 3:
                                index = 3;
                                break;

                            case 4:
                                index = 4;
                                break;
                        }
                        if ((index >= 0) && (index < strArray.Length))
                        {
                            View view2 = ((Panel) widget).Find(strArray[index], true);
                            (view2 as ICheckable).IsChecked = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Glow header: the same clear-then-check routine as the reflection header, with its own
    /// isTextTab switch between text and shape queries.
    /// </summary>
    internal class ShapeGlowZoneHeaderUpdater : HclUpdater
    {
        protected bool isTextTab;

        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget is Panel)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        // The text or shape query is chosen by isTextTab, and the ActionId tells
                        // the helper which effect is asked about.
                        int effectIndex = this.isTextTab ? hclUIHelper.GetTextEffectUIIndex(base.ActionId) : hclUIHelper.GetShapeEffectUIIndex(base.ActionId);
                        string[] strArray = new string[] { "IDC_Effect1", "IDC_Effect2", "IDC_Effect3", "IDC_Effect4", "IDC_Effect5" };
                        foreach (string str in strArray)
                        {
                            View view = ((Panel) widget).Find(str, true);
                            (view as ICheckable).IsChecked = false;
                        }
                        int index = -1;
                        switch (effectIndex)
                        {
                            case 0:
                                index = 0;
                                break;

                            case 1:
                                index = 1;
                                break;

                            case 2:
                                index = 2;
                                break;

                            case 3:
                                index = 3;
                                break;

                            case 4:
                                index = 4;
                                break;
                        }
                        if ((index >= 0) && (index < strArray.Length))
                        {
                            View view2 = ((Panel) widget).Find(strArray[index], true);
                            (view2 as ICheckable).IsChecked = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Soft-edge header: the same routine, but it only queries the shape effect index, since it has
    /// no text-tab switch.
    /// </summary>
    internal class ShapeSoftEdgeZoneHeaderUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget is Panel)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        // The effect index maps one-to-one to the five buttons. Values outside 0
                        // to 4 check none.
                        int shapeEffectUIIndex = hclUIHelper.GetShapeEffectUIIndex(base.ActionId);
                        string[] strArray = new string[] { "IDC_Effect1", "IDC_Effect2", "IDC_Effect3", "IDC_Effect4", "IDC_Effect5" };
                        foreach (string str in strArray)
                        {
                            View view = ((Panel) widget).Find(str, true);
                            (view as ICheckable).IsChecked = false;
                        }
                        int index = -1;
                        switch (shapeEffectUIIndex)
                        {
                            case 0:
                                index = 0;
                                break;

                            case 1:
                                index = 1;
                                break;

                            case 2:
                                index = 2;
                                break;

                            case 3:
                                index = 3;
                                break;

                            case 4:
                                index = 4;
                                break;
                        }
                        if ((index >= 0) && (index < strArray.Length))
                        {
                            View view2 = ((Panel) widget).Find(strArray[index], true);
                            (view2 as ICheckable).IsChecked = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Switches between the shape 3D panel and the chart 3D panel inside the widget. At most one of
    /// the two ends up visible.
    /// </summary>
    internal class Shape3DPanelUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget != null)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        // Both panels must be found as Linear views. If either is missing, neither
                        // visibility changes.
                        Linear shape3DPanel = widget.Find("IDC_Shape3DPanel", true) as Linear;
                        if (shape3DPanel != null)
                        {
                            Linear chart3DPanel = widget.Find("IDC_Chart3DPanel", true) as Linear;
                            if (chart3DPanel != null)
                            {
                                // With a chart form selected, the shape panel hides and the chart
                                // panel shows only for a 3D chart. With none selected, the chart
                                // panel hides and the shape panel shows only when both 3D engine
                                // flags hold.
                                if (hclUIHelper.GetSelectedChartForm() != -1)
                                {
                                    shape3DPanel.Visibility = Visibility.Collapsed;
                                    if (!hclUIHelper.Is3DChart())
                                    {
                                        chart3DPanel.Visibility = Visibility.Collapsed;
                                    }
                                    else
                                    {
                                        chart3DPanel.Visibility = Visibility.Visible;
                                    }
                                }
                                else
                                {
                                    if (hclUIHelper.IsEnable3DEngine() && hclUIHelper.IsEnableSp3D())
                                    {
                                        shape3DPanel.Visibility = Visibility.Visible;
                                    }
                                    else
                                    {
                                        shape3DPanel.Visibility = Visibility.Collapsed;
                                    }
                                    chart3DPanel.Visibility = Visibility.Collapsed;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the bevel panel only when both 3D engine flags hold, except that a selected 3D chart
    /// always hides it.
    /// </summary>
    internal class ShapeBevelPanelUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget != null)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        Linear linear = widget.Find("IDC_ShapeBevelPanel", true) as Linear;
                        if (linear != null)
                        {
                            // A selected chart that is not 3D fails this test and falls through to
                            // the engine-flag rule. For example, a 2D chart with both flags set
                            // leaves the bevel panel visible.
                            if ((hclUIHelper.GetSelectedChartForm() != -1) && hclUIHelper.Is3DChart())
                            {
                                linear.Visibility = Visibility.Collapsed;
                            }
                            else if (hclUIHelper.IsEnable3DEngine() && hclUIHelper.IsEnableSp3D())
                            {
                                linear.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                linear.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Text transform zone: the same rule as the reflection zone. It is collapsed when
    /// GetSelectedChartForm is not -1 and visible when it is -1.
    /// </summary>
    internal class TextTransformZoneUpdater : HclUpdater
    {
        protected override void OnVisible(Widget widget)
        {
            HclFrame current = HclApp.Instance.Current;
            if (current != null)
            {
                UIHelper hclUIHelper = current.GetUIHelper();
                if (hclUIHelper != null)
                {
                    if (hclUIHelper.GetSelectedChartForm() != -1)
                    {
                        widget.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        widget.Visibility = Visibility.Visible;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Serves two widget kinds. A Panel gets its bevel preset buttons checked from the effect
    /// index, and a Button is enabled according to IsSupportedBevel.
    /// </summary>
    internal class ShapeBevelZoneHeaderUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            HclFrame current = HclApp.Instance.Current;
            if (current != null)
            {
                UIHelper hclUIHelper = current.GetUIHelper();
                if (hclUIHelper != null)
                {
                    if (widget is Panel)
                    {
                        string[] strArray = new string[] { "IDC_Effect1", "IDC_Effect2", "IDC_Effect3", "IDC_Effect4", "IDC_Effect5" };
                        foreach (string str in strArray)
                        {
                            View view = ((Panel) widget).Find(str, true);
                            (view as ICheckable).IsChecked = false;
                        }
                        // The buttons are already cleared at this point, so a missing match leaves
                        // all five unchecked.
                        int effectIndex = hclUIHelper.GetShapeEffectUIIndex(base.ActionId);
                        int index = -1;
                        // The mapping is not in order: 0 maps to button 0, 5 to 1, 1 to 2, 2 to 3
                        // and 4 to 4. For example, index 5 checks IDC_Effect2, while index 3 or
                        // any other value checks nothing.
                        switch (effectIndex)
                        {
                            case 0:
                                index = 0;
                                break;

                            case 1:
                                index = 2;
                                break;

                            case 2:
                                index = 3;
                                break;

                            case 4:
                                index = 4;
                                break;

                            case 5:
                                index = 1;
                                break;
                        }
                        if ((index >= 0) && (index < strArray.Length))
                        {
                            View view2 = ((Panel) widget).Find(strArray[index], true);
                            (view2 as ICheckable).IsChecked = true;
                        }
                    }
                    else if (widget is Button)
                    {
                        // The button's enabled state directly mirrors whether the helper reports
                        // bevel as supported.
                        if (!hclUIHelper.IsSupportedBevel())
                        {
                            (widget as Button).IsEnabled = false;
                        }
                        else
                        {
                            (widget as Button).IsEnabled = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks the rotation preset button from the item index of the rotation pair.
    /// </summary>
    internal class ShapeRotation3DZoneHeaderUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (widget is Panel)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        // Only Value is read and the category Key is ignored. Item 2 of any
                        // rotation category therefore checks IDC_Effect3.
                        int shape3DRotationAngleUIIndex = hclUIHelper.GetShape3DRoationIndex().Value;
                        string[] strArray = new string[] { "IDC_Effect1", "IDC_Effect2", "IDC_Effect3", "IDC_Effect4", "IDC_Effect5" };
                        foreach (string str in strArray)
                        {
                            View view = ((Panel) widget).Find(str, true);
                            (view as ICheckable).IsChecked = false;
                        }
                        int index = -1;
                        // Identity mapping for items 0 to 4. Higher item indices leave all buttons
                        // unchecked.
                        switch (shape3DRotationAngleUIIndex)
                        {
                            case 0:
                                index = 0;
                                break;

                            case 1:
                                index = 1;
                                break;

                            case 2:
                                index = 2;
                                break;

                            case 3:
                                index = 3;
                                break;

                            case 4:
                                index = 4;
                                break;
                        }
                        if ((index >= 0) && (index < strArray.Length))
                        {
                            View view2 = ((Panel) widget).Find(strArray[index], true);
                            (view2 as ICheckable).IsChecked = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Labels the five fill-overlay preset buttons with sample numbers and checks the one that
    /// matches the current effect index.
    /// </summary>
    internal class ShapeFillOverlayZoneHeaderUpdater : HclUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            // Buttons with a null caption are skipped, which also keeps Contains from being called
            // on null.
            if ((widget is Button) && ((widget as Button).Caption != null))
            {
                Button button = widget as Button;
                string samplePrefix = HclApp.StringManager.GetString("IDS_FillOverlaySample", false);
                // Captions that already contain the sample prefix are left alone, so repeated
                // updates do not rewrite them.
                if (!button.Caption.Contains(samplePrefix))
                {
                    // Each button is labelled with a one-based sample number: Effect1 is 7,
                    // Effect2 is 10, Effect3 is 4, Effect4 is 1 and Effect5 is 8.
                    switch (button.Id)
                    {
                        case "IDC_Effect1":
                            button.Caption = samplePrefix + 7;
                            break;

                        case "IDC_Effect2":
                            button.Caption = samplePrefix + 10;
                            break;

                        case "IDC_Effect3":
                            button.Caption = samplePrefix + 4;
                            break;

                        case "IDC_Effect4":
                            button.Caption = samplePrefix + 1;
                            break;

                        case "IDC_Effect5":
                            button.Caption = samplePrefix + 8;
                            break;
                    }
                }
            }
            // Checked separately from the Button branch, so a Panel widget goes straight to the
            // preset-check logic.
            if (widget is Panel)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        int shapeEffectUIIndex = hclUIHelper.GetShapeEffectUIIndex(base.ActionId);
                        string[] strArray = new string[] { "IDC_Effect1", "IDC_Effect2", "IDC_Effect3", "IDC_Effect4", "IDC_Effect5" };
                        foreach (string buttonId in strArray)
                        {
                            View view = ((Panel) widget).Find(buttonId, true);
                            (view as ICheckable).IsChecked = false;
                        }
                        int index = -1;
                        // The zero-based effect index matches the captions minus one. For example,
                        // index 9 checks IDC_Effect2, labelled sample 10, and index 0 checks
                        // IDC_Effect4, labelled sample 1. Any index not listed checks none.
                        switch (shapeEffectUIIndex)
                        {
                            case 6:
                                index = 0;
                                break;

                            case 9:
                                index = 1;
                                break;

                            case 3:
                                index = 2;
                                break;

                            case 0:
                                index = 3;
                                break;

                            case 7:
                                index = 4;
                                break;
                        }
                        if ((index >= 0) && (index < strArray.Length))
                        {
                            View view2 = ((Panel) widget).Find(strArray[index], true);
                            (view2 as ICheckable).IsChecked = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shadow "none" entry, using the inherited checked-state logic with its own ActionId.
    /// </summary>
    internal class ShapeShadowNoneUpdater : ShapeEffectNoneUpdater
    {
    }

    /// <summary>
    /// Reflection "none" entry, using the inherited checked-state logic.
    /// </summary>
    internal class ShapeReflectionNoneUpdater : ShapeEffectNoneUpdater
    {
    }

    /// <summary>
    /// Glow "none" entry, using the inherited checked-state logic.
    /// </summary>
    internal class ShapeGlowNoneUpdater : ShapeEffectNoneUpdater
    {
    }

    /// <summary>
    /// Soft-edge "none" entry, using the inherited checked-state logic.
    /// </summary>
    internal class ShapeSoftEdgeNoneUpdater : ShapeEffectNoneUpdater
    {
    }

    /// <summary>
    /// Extends the "none" entry so that a Button form is also enabled or disabled according to
    /// whether bevel is supported.
    /// </summary>
    internal class ShapeBevelTopNoneUpdater : ShapeEffectNoneUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            // The base update runs first, so the checked or selected state is set before the
            // enabled state is adjusted.
            base.OnUpdate(widget, flag);
            if (widget is Button)
            {
                HclFrame current = HclApp.Instance.Current;
                if (current != null)
                {
                    UIHelper hclUIHelper = current.GetUIHelper();
                    if (hclUIHelper != null)
                    {
                        if (!hclUIHelper.IsSupportedBevel())
                        {
                            (widget as Button).IsEnabled = false;
                        }
                        else
                        {
                            (widget as Button).IsEnabled = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The bottom-bevel "none" entry inherits both the checked logic and the bevel-support
    /// enabling.
    /// </summary>
    internal class ShapeBevelBottomNoneUpdater : ShapeBevelTopNoneUpdater
    {
    }

    /// <summary>
    /// Rotation "none" entry, using the inherited checked-state logic.
    /// </summary>
    internal class ShapeRotation3DNoneUpdater : ShapeEffectNoneUpdater
    {
    }

    /// <summary>
    /// Fill-overlay "none" entry, using the inherited checked-state logic.
    /// </summary>
    internal class ShapeFillOverlayNoneUpdater : ShapeEffectNoneUpdater
    {
    }

    /// <summary>
    /// Color pickers for shadow, glow and extrusion differ only in the ParameterType they pass to
    /// the ColorPickerUpdater constructor. This one passes ShapeShadowColor.
    /// </summary>
    internal class ShapeShadowColorListUpdater : ColorPickerUpdater
    {
        public ShapeShadowColorListUpdater() : base(ParameterType.ShapeShadowColor)
        {
        }
    }

    /// <summary>
    /// Passes ShapeGlowColor to the ColorPickerUpdater constructor.
    /// </summary>
    internal class ShapeGlowColorListUpdater : ColorPickerUpdater
    {
        public ShapeGlowColorListUpdater() : base(ParameterType.ShapeGlowColor)
        {
        }
    }

    /// <summary>
    /// Passes ShapeExtrusionColor to the ColorPickerUpdater constructor.
    /// </summary>
    internal class ShapeExtrusionColorListUpdater : ColorPickerUpdater
    {
        public ShapeExtrusionColorListUpdater() : base(ParameterType.ShapeExtrusionColor)
        {
        }
    }
}
