/*
 * Refreshes the state of format-related widgets from the current frame's selection by overriding
 * update, visibility, init and selected-index hooks of the base updater classes. Almost every hook
 * starts from HclApp.Instance.Current and its UIHelper, and returns early (or returns -1 from an
 * index hook) when either is missing. Parameter sets from the helper are read by numbered item,
 * mostly guarded by ItemExist. The chart-form code from GetSelectedChartForm drives visibility and
 * enablement. The object form type item 16517 picks which alignment list a combo holds and how an
 * alignment value maps to an index.
 */
using Hnc.Controls;
using Hnc.Controls.Widgets;
using HclAppModule;
using HncParameterSetModule;
using HncBaseModule;

namespace Hcl.Updater.Format
{
    /// <summary>
    /// Base for the text-rotation check buttons: it reads item 16390 of the format-info set into
    /// angle, and each subclass then compares that value with its own constant.
    /// </summary>
    class TextRotationUpdater : HclCheckableUpdater
    {
        /// <summary>
        /// Written only by TextRotationUpdater.OnUpdate and read by the subclasses right after
        /// their base call. It starts at 0. If any early return fires, it keeps the value from the
        /// previous update.
        /// </summary>
        protected int angle;
        /// <summary>
        /// Subclasses must call this before reading angle, because it is the only place angle is
        /// refreshed.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {

            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return;

            HncParameterSet formatInfo = helper.GetFormatInfoSet();
            if (formatInfo == null) return;
            // Read with GetUInt and no ItemExist guard, unlike the form-type and margin items read
            // elsewhere here.
            angle = formatInfo.GetUInt(16390);
            if (formatInfo != null)
            {
                // The set is released here, once angle holds a copy of the only value needed from
                // it.
                formatInfo.Dispose();
                formatInfo = null;
            }
        }
    }

    /// <summary>
    /// Checked only when angle is 45. The five subclasses test 45, 135, 255, 90 and 180, so at most
    /// one of them is checked for a given angle. With angle 0 none is.
    /// </summary>
    class AngleCounterClockWiseUpdater : TextRotationUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            // Refreshes angle before the comparison below. Reversing the order would compare
            // against the previous update's value.
            base.OnUpdate(widget, flag);
            bool bChecked = (angle == 45);
            (widget as Hnc.Controls.Widgets.ICheckable).IsChecked = bChecked;
        }
    }

    class AngleClockWiseUpdater : TextRotationUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);
            bool bChecked = (angle == 135);
            (widget as Hnc.Controls.Widgets.ICheckable).IsChecked = bChecked;
        }
    }

    class VerticalTextUpdater : TextRotationUpdater
    {
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);
            bool bChecked = (angle == 255);
            (widget as Hnc.Controls.Widgets.ICheckable).IsChecked = bChecked;
        }
    }

    class RotateTextUpUpdater : TextRotationUpdater
    {         
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);
            bool bChecked = (angle == 90);
            (widget as Hnc.Controls.Widgets.ICheckable).IsChecked = bChecked;
        }
    }

    class RotateTextDownUpdater : TextRotationUpdater
    {         
        protected override void OnUpdate(Widget widget, int flag)
        {
            base.OnUpdate(widget, flag);
            bool bChecked = (angle == 180);
            (widget as Hnc.Controls.Widgets.ICheckable).IsChecked = bChecked;
        }
    }

    /// <summary>
    /// Update when the text box panel properties is changed
    /// </summary>
    class TextBoxPanelUpdater : HclUpdater
    {
        /// <summary>
        /// The panel is enabled only when an object is selected and the helper can also produce an
        /// objects-format set.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {
            // Current is checked before its document proxy is read.
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            HclDocProxy doc = Current.DocProxy;
            if (doc == null) return;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return;

            bool flag_Editable = false;
            // The objects-format set is fetched only to prove that it exists; none of its items
            // are read.
            if (doc.IsObjectSelected(-1, false) == true)
            {
                HncParameterSet objectsFormatSet = helper.GetObjectsFormatSet();
                if (objectsFormatSet == null) flag_Editable = false;
                else
                {
                    flag_Editable = true;
                    if (objectsFormatSet != null)
                    {
                        // The set is disposed immediately because only its presence decides
                        // flag_Editable.
                        objectsFormatSet.Dispose();
                        objectsFormatSet = null;
                    }
                }
            }
            ((Hnc.Controls.Views.View)widget).IsEnabled = flag_Editable;
            // The base update runs after enablement is set, so it sees the widget already enabled
            // or disabled.
            base.OnUpdate(widget, flag);
        }
    }

    class SizePropertyZoneUpdater : HclUpdater
    {
        /// <summary>
        /// Visible when the chart-form code is 2 or -1; any other code collapses the zone.
        /// </summary>
        protected override void OnVisible(Widget widget)
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return;

            int selectedChart = helper.GetSelectedChartForm();
            if (selectedChart == 2 ||
                selectedChart == -1)
            {
                ((Hnc.Controls.Views.View)widget).Visibility = Hnc.Controls.AttrType.Visibility.Visible;
            }
            else
            {
                ((Hnc.Controls.Views.View)widget).Visibility = Hnc.Controls.AttrType.Visibility.Collapsed;
            }
        }
    }

    class TextBoxZoneUpdater : HclUpdater
    {
        /// <summary>
        /// Visible only when GetSelectedChartForm returns -1. Code 2, for example, collapses this
        /// zone while SizePropertyZoneUpdater shows its own.
        /// </summary>
        protected override void OnVisible(Widget widget)
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return;

            if (helper.GetSelectedChartForm() != -1)
            {
                ((Hnc.Controls.Views.View)widget).Visibility = Hnc.Controls.AttrType.Visibility.Collapsed;
            }
            else
            {
                ((Hnc.Controls.Views.View)widget).Visibility = Hnc.Controls.AttrType.Visibility.Visible;
            }
        }
    }

    class ChartTextBoxZoneUpdater : HclUpdater
    {
        /// <summary>
        /// Visible for the fourteen listed codes and for any code of 1000 or more. -1 is not
        /// listed, so for a given code this zone and the one TextBoxZoneUpdater controls are never
        /// both visible.
        /// </summary>
        protected override void OnVisible(Widget widget)
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return;

            int selectedChart = helper.GetSelectedChartForm();
            if (selectedChart == 0 ||
                selectedChart == 1 ||
                selectedChart == 4 ||
                selectedChart == 9 ||
                selectedChart == 10 ||
                selectedChart == 13 ||
                selectedChart == 14 ||
                selectedChart == 17 ||
                selectedChart == 18 ||
                selectedChart == 19 ||
                selectedChart == 22 ||
                selectedChart == 23 ||
                selectedChart == 26 ||
                selectedChart == 27)
            {
                ((Hnc.Controls.Views.View)widget).Visibility = Hnc.Controls.AttrType.Visibility.Visible;
            }
            else if (selectedChart >= 1000)
            {
                ((Hnc.Controls.Views.View)widget).Visibility = Hnc.Controls.AttrType.Visibility.Visible;
            }
            else
            {
                ((Hnc.Controls.Views.View)widget).Visibility = Hnc.Controls.AttrType.Visibility.Collapsed;
            }
        }
    }

    class ParaHorizontalUpdater : HclSelectEditableUpdater
    {
        /// <summary>
        /// Rebuilds the combo's items from the form type: type 1 loads "IDD_OBJ_H_Alignment", and
        /// types 8 and 16 load "IDD_OBJ_H_Alignment2". For any other type, or when no set is
        /// available, the combo is left empty.
        /// </summary>
        protected override void OnInit(Widget widget)
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return;

            Combo combo = widget as Combo;

            int nFormType = -1;
            // FormInfo 얻기.
            combo.RemoveAll();
            HncParameterSet pset = helper.GetObjectsFormatSet();
            if (pset == null)
                return;

            if (pset.ItemExist(16517))
                nFormType = pset.GetInt(16517);

            if (nFormType == 1)
            {
                DataSource datasourceHor = HclDlgApp.DataSourceManager.GetAt("IDD_OBJ_H_Alignment");
                foreach (Hnc.Controls.Data res in datasourceHor)
                {                 
                    // Only the caption of each data-source entry is copied; the other two Data
                    // arguments are passed as null.
                    combo.AddItem(new Hnc.Controls.Data(res.Caption, null, null));
                }
            }
            else if (nFormType == 8 || nFormType == 16)
            {
                DataSource datasourceVer = HclDlgApp.DataSourceManager.GetAt("IDD_OBJ_H_Alignment2");
                foreach (Hnc.Controls.Data res in datasourceVer)
                {
                    combo.AddItem(new Hnc.Controls.Data(res.Caption, null, null));
                }
            }
        }

        /// <summary>
        /// The mapping must follow the list OnInit chose. Type 1 maps horizontal alignment to 0–6
        /// in list order. Types 8 and 16 map vertical top, middle and bottom to 0–2. -1 is returned
        /// only when the frame, helper or set is missing.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return -1;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return -1;

            int nAlign = -1;
            HncParameterSet pset = helper.GetObjectsFormatSet();
            if (pset == null) 
                return -1;

            int nFormType = -1;
            if (pset.ItemExist(16517))
                nFormType = pset.GetInt(16517);
            // Only the form type is needed from the set, so it is released before the alignment
            // queries.
            pset.Dispose();
            pset = null;

            // Starts at 0, so an unknown form type or an unlisted alignment value selects the
            // first item.
            int sel = 0;
            if (nFormType == 1)
            {
                nAlign = helper.GetHorizontalAlign();
                switch (nAlign)
                {
                    case (int)ParaAlignType.PARA_ALIGN_LEFT: sel = 0; break;
                    case (int)ParaAlignType.PARA_ALIGN_CENTER: sel = 1; break;
                    case (int)ParaAlignType.PARA_ALIGN_RIGHT: sel = 2; break;
                    case (int)ParaAlignType.PARA_ALIGN_JUSTIFY: sel = 3; break;
                    case (int)ParaAlignType.PARA_ALIGN_JUSTIFY_DIST: sel = 4; break;
                    case (int)ParaAlignType.PARA_ALIGN_FLUSH: sel = 5; break;
                    case (int)ParaAlignType.PARA_ALIGN_DIST: sel = 6; break;
                    default: sel = 0; break;
                }
            }
            else if (nFormType == 8 || nFormType == 16)
            {
                nAlign = helper.GetVerticalAlign();
                switch (nAlign)
                {
                    case (int)ParaTableAlignType.VERT_PARA_ALIGN_TOP: sel = 0; break;
                    case (int)ParaTableAlignType.VERT_PARA_ALIGN_MIDDLE: sel = 1; break;
                    case (int)ParaTableAlignType.VERT_PARA_ALIGN_BOTTOM: sel = 2; break;
                    default: sel = 0; break;
                }
            }
            return sel;
        }
    }


    class ParaVerticalComboUpdater : HclSelectEditableUpdater
    {
        /// <summary>
        /// Mirror of ParaHorizontalUpdater.OnInit with the lists swapped: type 1 loads
        /// "IDD_OBJ_V_Alignment2", and types 8 and 16 load "IDD_OBJ_V_Alignment".
        /// </summary>
        protected override void OnInit(Widget widget)
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return;

            Combo combo = widget as Combo;

            int nFormType = -1;
            combo.RemoveAll();
            HncParameterSet pset = helper.GetObjectsFormatSet();
            if (pset == null)
                return;

            if (pset.ItemExist(16517))
                nFormType = pset.GetInt(16517);

            if (nFormType == 1)
            {
                DataSource datasourceHor = HclDlgApp.DataSourceManager.GetAt("IDD_OBJ_V_Alignment2");
                foreach (Hnc.Controls.Data res in datasourceHor)
                {
                    combo.AddItem(new Hnc.Controls.Data(res.Caption, null, null));
                }
            }
            else if (nFormType == 8 || nFormType == 16)
            {
                DataSource datasourceVer = HclDlgApp.DataSourceManager.GetAt("IDD_OBJ_V_Alignment");
                foreach (Hnc.Controls.Data res in datasourceVer)
                {
                    combo.AddItem(new Hnc.Controls.Data(res.Caption, null, null));
                }
            }
        }

        /// <summary>
        /// Mirror of ParaHorizontalUpdater.OnGetSelectedIndex. Type 1 maps vertical alignment to
        /// 0–2, and types 8 and 16 map horizontal alignment to 1–6. Anything unlisted stays at 0.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return -1;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return -1;

            HncParameterSet pset = helper.GetObjectsFormatSet();
            if (pset == null) 
                return -1;

            int nFormType = -1;
            if (pset.ItemExist(16517))
                nFormType = pset.GetInt(16517);
            pset.Dispose();
            pset = null;

            int nAlign = -1;
            int sel = 0;
            if (nFormType == 1)
            {
                nAlign = helper.GetVerticalAlign();
                switch (nAlign)
                {
                    case (int)ParaTableAlignType.VERT_PARA_ALIGN_TOP: sel = 0; break;
                    case (int)ParaTableAlignType.VERT_PARA_ALIGN_MIDDLE: sel = 1; break;
                    case (int)ParaTableAlignType.VERT_PARA_ALIGN_BOTTOM: sel = 2; break;
                    // Leaving sel untouched gives the same 0 as the explicit defaults elsewhere.
                    default: break;
                }
            }
            else if (nFormType == 8 || nFormType == 16)
            {
                nAlign = helper.GetHorizontalAlign();
                switch (nAlign)
                {
                    // PARA_ALIGN_LEFT has no case and reaches the default, which gives index 0, as
                    // in ParaHorizontalUpdater.
                    case (int)ParaAlignType.PARA_ALIGN_CENTER: sel = 1; break;
                    case (int)ParaAlignType.PARA_ALIGN_RIGHT: sel = 2; break;
                    case (int)ParaAlignType.PARA_ALIGN_JUSTIFY: sel = 3; break;
                    case (int)ParaAlignType.PARA_ALIGN_JUSTIFY_DIST: sel = 4; break;
                    case (int)ParaAlignType.PARA_ALIGN_FLUSH: sel = 5; break;
                    case (int)ParaAlignType.PARA_ALIGN_DIST: sel = 6; break;
                    default: sel = 0; break;
                }
            }
            return sel;
        }
    }

    class TextDirectionComboUpdater : HclSelectEditableUpdater
    {
        /// <summary>
        /// Rebuilds the item list through OnInit before choosing the index. The index is only
        /// meaningful against the three- or four-item list that matches the current chart-form
        /// code.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (!(widget is ISelectEditable)) return;

            OnInit(widget);

            ISelectEditable select = widget as ISelectEditable;
            select.SelectedIndex = OnGetSelectedIndex(select.Id);
            // An index of -1 disables the combo rather than leaving it enabled with nothing
            // selected.
            if (select.SelectedIndex == -1)
            {
                ((Hnc.Controls.Views.View)widget).IsEnabled = false;
            }
            else
            {
                ((Hnc.Controls.Views.View)widget).IsEnabled = true;
            }
        }

        /// <summary>
        /// nCount is captured before the two base items are added, so the branches below act on the
        /// old count. First call with code -1: 0 becomes 2 base items plus 1, giving 3. First call
        /// with any other code: 0 becomes 2 plus 2, giving 4. A later switch goes 4 to 2 to 3, or 3
        /// to 2 to 4.
        /// </summary>
        protected override void OnInit(Widget widget)
        {
            Combo combo = widget as Combo;

            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper helper = Current.GetUIHelper();
            // The count is taken before combo is null-checked, so widget must be a Combo.
            int nCount = combo.ItemsCount;
            Image image;
            if (nCount == 0)
            {                
                image = HclApp.ImageManager.GetImage("sm_textdirectionhorizontal.png", Hnc.Controls.Manager.ImageCategory.Button);
                combo.AddItem(new Hnc.Controls.Data(HclApp.StringManager.GetString("IDS_Horizontal"), image));
                image = HclApp.ImageManager.GetImage("sm_textdirectioneastasianvertical.png", Hnc.Controls.Manager.ImageCategory.Button);
                combo.AddItem(new Hnc.Controls.Data(HclApp.StringManager.GetString("IDS_Vertical"), image));
            }

            int chart = helper.GetSelectedChartForm();
            // A count of 3 already matches code -1 and a count of 4 matches any other code, so
            // nothing is rebuilt in those cases.
            if (chart == -1 && nCount != 3)
            {
                if (nCount == 4)
                {
                    // Index 3 is removed before index 2. Removing 2 first would shift the last
                    // item down to index 2, and RemoveItemAt(3) would then be out of range.
                    combo.RemoveItemAt(3);
                    combo.RemoveItemAt(2);
                }
                image = HclApp.ImageManager.GetImage("sm_textdirectionwordartvertical.png", Hnc.Controls.Manager.ImageCategory.Button);
                combo.AddItem(new Hnc.Controls.Data(HclApp.StringManager.GetString("IDS_TextDirectionWordArtVertical"), image));
            }
            else if (chart != -1 && nCount != 4)
            {
                if (nCount == 3)
                {
                    combo.RemoveItemAt(2);
                }
                image = HclApp.ImageManager.GetImage("sm_textdirectionvertical.png", Hnc.Controls.Manager.ImageCategory.Button);
                combo.AddItem(new Hnc.Controls.Data(HclApp.StringManager.GetString("IDS_TextDirectionVertical"), image));
                image = HclApp.ImageManager.GetImage("sm_textdirectionvertical270.png", Hnc.Controls.Manager.ImageCategory.Button);
                combo.AddItem(new Hnc.Controls.Data(HclApp.StringManager.GetString("IDS_TextDirectionVertical270"), image));
            }
        }

        /// <summary>
        /// With code -1, form types 1, 8 and 16 map to items 0, 1 and 2. Any other type, or a
        /// missing set, gives -1, which makes OnUpdate disable the combo. With any other code,
        /// GetTextDirection is returned as the index unchanged.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return -1;

            UIHelper helper = Current.GetUIHelper();

            int sel = -1;
            HncParameterSet pset;
            int nFormType;
            if (helper.GetSelectedChartForm() == -1)
            {
                pset = helper.GetObjectsFormatSet();
                // Defaults to 0 instead of -1; 0 is not a listed case either, so sel stays -1.
                nFormType = 0;
                if (pset != null && pset.ItemExist(16517))
                    nFormType = pset.GetInt(16517);
                switch (nFormType)
                {
                    case 1: sel = 0; break;
                    case 8: sel = 1; break;
                    case 16: sel = 2; break;
                    default: break;
                }
                if (pset != null)
                {
                    pset.Dispose();
                    pset = null;
                }
            }
            else
            {
                return helper.GetTextDirection();
            }
            return sel;
        }
    }

    /// <summary>
    /// Update when the text box margin panel properties is changed
    /// </summary>
    class TextBoxMarginPanelUpdater : HclUpdater
    {
        /// <summary>
        /// Disables the whole panel for any chart-form code other than -1. Otherwise it loads the
        /// auto-margin flag and the four margins from the objects-format set into the panel's check
        /// button, sliders and spins.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {
            // panel is used below without a null check, so widget must be a Panel.
            Hnc.Controls.Panels.Panel panel = widget as Hnc.Controls.Panels.Panel;

            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper helper = Current.GetUIHelper();
            if (helper == null) return;

            if (helper.GetSelectedChartForm() != -1)
            {
                ((Hnc.Controls.Views.View)widget).IsEnabled = false;
                return;
            }

            HncParameterSet pSet = helper.GetObjectsFormatSet();
            if (pSet == null) return;

            bool bAutoNum = false;
            // Only item 16512 equal to 1 counts as automatic; a missing item or any other value
            // leaves it false.
            if (pSet.ItemExist(16512))
                bAutoNum = (pSet.GetInt(16512) == 1) ? true : false;
            // Set check button
            Hnc.Controls.Views.View view = panel.Find("IDC_TextMarginAuto", true);
            (view as Hnc.Controls.Widgets.ICheckable).IsChecked = bAutoNum;

            // All four sliders, all four spins and the decrease and increase buttons are enabled
            // exactly when automatic margins are off. Each id must exist in the panel, because
            // Find's result is used without a null check.
            string[] IDs = new string[]{ "IDC_LeftSlider", "IDC_TopSlider", "IDC_RightSlider", "IDC_BottomSlider",
                                         "IDC_LeftSpin", "IDC_TopSpin", "IDC_RightSpin", "IDC_BottomSpin", "IDC_Decrease", "IDC_Increase"};
            foreach (string id in IDs)
            {
                Hnc.Controls.Views.View view2 = panel.Find(id, true) as Hnc.Controls.Widgets.Widget;
                view2.IsEnabled = !bAutoNum;
            }

            // Missing items leave a margin at 0. Left and top are float and right and bottom are
            // int, but TWIPS_TO_HCLUNIT returns int, so all four hold whole values.
            float left = 0f;
            float top = 0f;
            int right = 0;
            int bottom = 0;
            Hnc.Office.Util.Unit.Create(Hnc.Office.Util.Emu.Length);
            // Items map to sides as 16513 left, 15 top, 14 right and 16 bottom, so the pairing
            // does not follow item order.
            if (pSet.ItemExist(16513))
                left = Hcl.Define.HclUnitConvDef.TWIPS_TO_HCLUNIT(pSet.GetInt(16513));
            if (pSet.ItemExist(16515))
                top = Hcl.Define.HclUnitConvDef.TWIPS_TO_HCLUNIT(pSet.GetInt(16515));
            if (pSet.ItemExist(16514))
                right = Hcl.Define.HclUnitConvDef.TWIPS_TO_HCLUNIT(pSet.GetInt(16514));
            if (pSet.ItemExist(16516))
                bottom = Hcl.Define.HclUnitConvDef.TWIPS_TO_HCLUNIT(pSet.GetInt(16516));

            (((Hnc.Controls.Views.View)panel).Find("IDC_LeftSlider", true) as Hnc.Controls.Widgets.INumberEditable).Value = left;
            (((Hnc.Controls.Views.View)panel).Find("IDC_TopSlider", true) as Hnc.Controls.Widgets.INumberEditable).Value = top;
            (((Hnc.Controls.Views.View)panel).Find("IDC_RightSlider", true) as Hnc.Controls.Widgets.INumberEditable).Value = right;
            (((Hnc.Controls.Views.View)panel).Find("IDC_BottomSlider", true) as Hnc.Controls.Widgets.INumberEditable).Value = bottom;

            (((Hnc.Controls.Views.View)panel).Find("IDC_LeftSpin", true) as Hnc.Controls.Widgets.INumberEditable).Value = left;
            (((Hnc.Controls.Views.View)panel).Find("IDC_TopSpin", true) as Hnc.Controls.Widgets.INumberEditable).Value = top;
            (((Hnc.Controls.Views.View)panel).Find("IDC_RightSpin", true) as Hnc.Controls.Widgets.INumberEditable).Value = right;
            (((Hnc.Controls.Views.View)panel).Find("IDC_BottomSpin", true) as Hnc.Controls.Widgets.INumberEditable).Value = bottom;
            
            if (pSet != null)
            {
                // Disposal happens last because the set's items are read right up to the margin
                // conversions above.
                pSet.Dispose();
                pSet = null;
            }
        }
    }

    class CustomTextUpdater : HclCheckableUpdater
    {
        /// <summary>
        /// Maps the helper's tri-state to the check button. Null shows an indeterminate state
        /// (IsChecked null), True and False check or uncheck, and each of these keeps the button
        /// enabled. Any other value disables it and leaves it unchecked.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (!(widget is ICheckable)) return;

            Hnc.Controls.Widgets.ICheckable checkable = widget as Hnc.Controls.Widgets.ICheckable;
        
            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper uiHelper = Current.GetUIHelper();
            if (uiHelper == null) return;

            switch (uiHelper.IsCustomTextObject())
            {
                case TriState.Null:
                    checkable.IsEnabled = true;
                    checkable.IsChecked = null;
                    break;
                case TriState.True:
                    checkable.IsEnabled = true;
                    checkable.IsChecked = true;
                    break;
                case TriState.False:
                    checkable.IsEnabled = true;
                    checkable.IsChecked = false;
                    break;
                default:
                    checkable.IsEnabled = false;
                    checkable.IsChecked = false;
                    break;
            }
        }
    }

    class TextOverflowUpdater : HclCheckableUpdater
    {
        /// <summary>
        /// Same mapping as CustomTextUpdater, but the state comes from IsOverflowTextObject.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (!(widget is ICheckable)) return;

            Hnc.Controls.Widgets.ICheckable checkable = widget as Hnc.Controls.Widgets.ICheckable;

            HclFrame Current = HclApp.Instance.Current;
            if (Current == null) return;

            UIHelper uiHelper = Current.GetUIHelper();
            if (uiHelper == null) return;

            switch (uiHelper.IsOverflowTextObject())
            {
                case TriState.Null:
                    checkable.IsEnabled = true;
                    checkable.IsChecked = null;
                    break;
                case TriState.True:
                    checkable.IsEnabled = true;
                    checkable.IsChecked = true;
                    break;
                case TriState.False:
                    checkable.IsEnabled = true;
                    checkable.IsChecked = false;
                    break;
                default:
                    checkable.IsEnabled = false;
                    checkable.IsChecked = false;
                    break;
            }
        }
    }
}
