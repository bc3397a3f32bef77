/*
 * Updaters for fill, outline, gradient, hatch, dash, pen width, arrow and shadow controls. Some
 * only pass a key or parameter type to a colour base class. Others read an index from the frame's
 * UIHelper to choose a list item, or ask the frame whether a numbered action is enabled. A missing
 * frame or helper gives -1, false or no change. FillGradationLinearUpdater toggles the dark and
 * bright gradient sections of a popup and resets its height measurement when the number of shown
 * sections changes. ShapeShadowListUpdater initialises, selects and enables its galleries in one
 * OnUpdate.
 */
using System;
using System.Windows;
using HclAppModule;

using Hnc;
using Hnc.Controls;
using Hnc.Controls.Native;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using Hnc.Controls.Panels;

using Hcl;
using Hcl.Actor;
using Hcl.Updater;

using Visibility = Hnc.Controls.AttrType.Visibility;

namespace Hcl.Updater.Shape
{
   
    internal class OutlineEmptyUpdater : HclCheckableUpdater
    {

    }

    /// <summary>
    /// The outline button key is the only thing added; all behaviour comes from ColorButtonUpdater.
    /// </summary>
    internal class OutlineColorUpdater : ColorButtonUpdater
    {
        public OutlineColorUpdater()
            : base(HclAppProperty.Key.OutlineButton)
        {

        }
    }

    /// <summary>
    /// Binds ColorPickerUpdater to the outline colour parameter; everything else is inherited.
    /// </summary>
    internal class OutlineColorListUpdater : ColorPickerUpdater
    {
        public OutlineColorListUpdater()
            : base(ParameterType.OutlineColor)
        {

        }
    }

    internal class FillEmptyUpdater : HclCheckableUpdater
    {

    }

    /// <summary>
    /// The fill button key is the only thing added to ColorButtonUpdater.
    /// </summary>
    internal class FillColorUpdater : ColorButtonUpdater
    {
        public FillColorUpdater()
            : base(HclAppProperty.Key.FillButton)
        {

        }
    }

    /// <summary>
    /// Binds ColorPickerUpdater to the filling colour parameter.
    /// </summary>
    internal class FillColorListUpdater : ColorPickerUpdater
    {
        public FillColorListUpdater()
            : base(ParameterType.FillingColor)
        {

        }
    }

    internal class FillMenuGroupUpdater : HclUpdater
    {        
        /// <summary>
        /// A disabled button hosted as a menu item is collapsed so the menu leaves it out. Any
        /// other button, including a disabled one outside a menu, is made visible, and non-button
        /// widgets are left untouched.
        /// </summary>
        protected override void OnVisible(Widget widget)
        {
            if(null==widget)
            {
                return;
            }
            Button btn=widget as Button;
            if(btn!=null)
            {
                if(btn.IsEnabled==false && btn.ContainerType==ContainerType.MenuItem)
                {
                    btn.Visibility=Visibility.Collapsed;
                    return;
                }
                else
                {
                    btn.Visibility=Visibility.Visible;
                }
            }
        }
        
    }

    /// <summary>
    /// Shows the dark gradient section, the bright one, or both, according to the helper's gradient
    /// group type.
    /// </summary>
    internal class FillGradationLinearUpdater : HclUpdater
    {
        /// <summary>
        /// Virtual so a subclass can supply another group type. Without a frame or helper it
        /// returns 0, which falls into the branch that shows both sections.
        /// </summary>
        protected virtual int GetGradientGroupType()
        {
            HclFrame frame=HclApp.Instance.Current;
            if(null==frame)
            {
                return 0;
            }

            UIHelper helper=frame.GetUIHelper();
            if(null==helper)
            {
                return 0;
            }
            return helper.GetGradientGroupType();
        }

        /// <summary>
        /// All four named children must be found in the linear, searching recursively, or nothing
        /// changes. Group types 1 and 3 show only the bright section, 4 only the dark section, and
        /// any other value both. A lone section is captioned "IDS_Gradation", while two sections
        /// get their own captions.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {
            if (null == widget)
            {
                return;
            }
            Linear linear = widget as Linear;
            if (null == linear)
            {
                return;
            }
            HclFrame frame = HclApp.Instance.Current;
            if (null == frame)
            {
                return;
            }
            UIHelper helper = frame.GetUIHelper();
            if (null == helper)
            {
                return;
            }
            // The helper fetched above serves only as a guard, because GetGradientGroupType looks
            // the frame and helper up again.
            int groupType=GetGradientGroupType();
                        
            Separator separatorDark=linear.Find("IDC_DarkSeparator", true) as Separator;
            if(null==separatorDark)
            {
                return;
            }

            List listDark=linear.Find("IDC_Dark", true) as List;
            if(null==listDark)
            {
                return;
            }
            
            Separator separatorBright=linear.Find("IDC_BrightSeparator", true) as Separator;
            if(null==separatorBright)
            {
                return;
            }

            List listBright=linear.Find("IDC_Bright", true) as List;
            if(null==listBright)
            {
                return;
            }

            bool bDarkVisible=false;
            bool bBrightVisible=false;

            // Each section's state is read from its separator, since every branch below sets a
            // separator and its list together.
            if(separatorDark.Visibility==Visibility.Visible)
            {
                bDarkVisible=true;
            }
            if(separatorBright.Visibility==Visibility.Visible)
            {
                bBrightVisible=true;
            }
            if (groupType == 1 || groupType == 3)//Bright
            {
                // The popup height is reset when both sections were shown and one is about to
                // collapse, so the popup can shrink to fit.
                if (bDarkVisible)
                {
                    if (bBrightVisible)
                    {
                        PopupBorder popupBorder = Hnc.Controls.Util.FindParent<PopupBorder>((DependencyObject)linear.GetNativeImpl());
                        if (null != popupBorder)
                        {
                            popupBorder.ResetHeightMeasure();
                        }
                    }
                }
                if (bDarkVisible)
                {                    
                    separatorDark.Visibility = Visibility.Collapsed;
                    listDark.Visibility = Visibility.Collapsed;
                }
                if (!bBrightVisible)
                {
                    separatorBright.Visibility = Visibility.Visible;
                    listBright.Visibility = Visibility.Visible;
                }
                separatorBright.Caption = HclApp.StringManager.GetString("IDS_Gradation");
                return;
            }
            else if(groupType==4)//Dark
            {
                if (bDarkVisible)
                {
                    if (bBrightVisible)
                    {
                        PopupBorder popupBorder = Hnc.Controls.Util.FindParent<PopupBorder>((DependencyObject)linear.GetNativeImpl());
                        if (null != popupBorder)
                        {
                            popupBorder.ResetHeightMeasure();
                        }
                    }
                }

                if (!bDarkVisible)
                {                    
                    separatorDark.Visibility = Visibility.Visible;
                    listDark.Visibility = Visibility.Visible;
                }
                if (bBrightVisible)
                {
                    separatorBright.Visibility = Visibility.Collapsed;
                    listBright.Visibility = Visibility.Collapsed;                    
                }
                separatorDark.Caption = HclApp.StringManager.GetString("IDS_Gradation");
                return;
            }
            else
            {
                // The height is reset when exactly one section was shown, because both will now be
                // visible. With zero or two sections already shown, no reset happens.
                if ((bDarkVisible && !bBrightVisible) || (!bDarkVisible && bBrightVisible))
                {
                    PopupBorder popupBorder = Hnc.Controls.Util.FindParent<PopupBorder>((DependencyObject)linear.GetNativeImpl());
                    if (null != popupBorder)
                    {
                        popupBorder.ResetHeightMeasure();
                    }
                }

                if (!bDarkVisible)
                {                    
                    separatorDark.Visibility = Visibility.Visible;
                    listDark.Visibility = Visibility.Visible;
                }

                if (!bBrightVisible)
                {
                    separatorBright.Visibility = Visibility.Visible;
                    listBright.Visibility = Visibility.Visible;
                }
                separatorBright.Caption = HclApp.StringManager.GetString("IDS_FillGradationBrightList");
                separatorDark.Caption=HclApp.StringManager.GetString("IDS_FillGradationDarkList");
                return;
            }
        }

    }
    internal class FillPictureDlgUpdater : HclUpdater
    {
        /// <summary>
        /// Same rule as FillMenuGroupUpdater: collapse only disabled menu-item buttons and show
        /// every other button.
        /// </summary>
        protected override void OnVisible(Widget widget)
        {
            if (null == widget)
            {
                return;
            }
            Button btn = widget as Button;
            if (btn != null)
            {
                if (btn.IsEnabled == false && btn.ContainerType == ContainerType.MenuItem)
                {
                    btn.Visibility = Visibility.Collapsed;
                    return;
                }
                else
                {
                    btn.Visibility = Visibility.Visible;
                }
            }
        }
    }

    internal class FillInsertClipartDlgUpdater : HclUpdater
    {

    }

    internal class InsertPictureClipboardUpdater : HclUpdater
    {
        /// <summary>
        /// Both the base check and the frame's action 40969 must report enabled.
        /// </summary>
        protected override bool OnIsEnabled()
        {
            if (!base.OnIsEnabled())
                return false;
            HclFrame frame = HclApp.Instance.Current;
            
            if (frame == null)
            {
                return false;
            }

            return frame.IsEnabledAction(40969);
        }
    }

    /// <summary>
    /// Each list draws 18 items as 42 by 42 images. IDC_Bright is group 0 and IDC_Dark group 1.
    /// </summary>
    internal class FillGradationListUpdater : HclListOwnerDrawUpdater
    {
        public FillGradationListUpdater()
        {
            this.ImageWidth = 42;
            this.ImageHeight = 42;
        }

        protected override void OnInitList(List list)
        {
            if (null == list)
            {
                return;
            }

            // Each list starts with no selected item.
            list.SelectedIndex = -1;
        }

        protected override int OnGetItemCount(string id)
        {
            return 18;
        }

        /// <summary>
        /// A null or unrecognised id counts as the bright group 0.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            if (null == id)
            {
                return 0;
            }
            if (id.Equals("IDC_Bright"))
            {
                return 0;
            }
            if (id.Equals("IDC_Dark"))
            {
                return 1;
            }
            return 0;
        }

        protected override int OnGetSelectedIndex(string id)
        {
            if (null == id)
            {
                return -1;
            }
            HclFrame frame = HclApp.Instance.Current;
            if (null == frame)
            {
                return -1;
            }
            UIHelper helper = frame.GetUIHelper();
            if (null == helper)
            {
                return -1;
            }

            // The helper returns (index, flag), where a true flag means the bright group. Example:
            // (5, false) selects item 5 in IDC_Dark and nothing in IDC_Bright.
            var gradientIndex = helper.GetGradientBrushIndex(HclAppModule.ParameterType.GradientFill);
            var brushGroupIndex = gradientIndex.Value == true ? 0 : 1;
            int selectIndex = gradientIndex.Key;
            int groupIndex = this.OnGetGroupIndex(id);
            if (brushGroupIndex == groupIndex)
            {
                return selectIndex;
            }
            {
                // Reached when the brush belongs to the other group, so this list shows no
                // selection.
                return -1;
            }
        }
    }

    internal class ArrowStyleButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return false;
            }
            // Enabled only when the frame reports action 45454 as enabled.
            return frame.IsEnabledAction(45454);
        }
    }

    internal class FillGradationOptionDlgUpdater : HclUpdater
    {

    }

    internal class FillTextureListUpdater : HclUpdater
    {

    }

    internal class FillTextureOptionDlgUpdater : HclUpdater
    {
        
    }

    /// <summary>
    /// Shows 48 hatch items in one group 0. The selected index comes straight from the helper, so
    /// the id is never consulted.
    /// </summary>
    internal class FillHatchListUpdater : HclListOwnerDrawUpdater
    {
        public FillHatchListUpdater()
        {
            this.ImageWidth = 42;
            this.ImageHeight = 42;
        }

        protected override void OnInitList(List list)
        {
            if (null == list)
            {
                return;
            }          
            list.SelectedIndex = -1;
        }
        protected override int OnGetItemCount(string id)
        {
            return 48;
        }

        protected override int OnGetGroupIndex(string id)
        {
          
            return 0;
        }

        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (null == frame)
            {
                return -1;
            }
            UIHelper helper = frame.GetUIHelper();
            if (null == helper)
            {
                return -1;
            }
            return helper.GetHatchBrushIndex();
        }
    }
    internal class FillHatchOptionDlgUpdater : HclUpdater
    {
        
    }
    internal class DashStyleListUpdater : HclSelectEditableUpdater
    {
        /// <summary>
        /// Returns the helper's dash style index as is, or -1 without a frame or helper.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (null == frame)
            {
                return -1;
            }
            UIHelper helper = frame.GetUIHelper();
            if (null == helper)
            {
                return -1;
            }
            return helper.GetDashStyleIndex();
        }
    }
    internal class PenWidthStyleListUpdater : HclSelectEditableUpdater
    {
        /// <summary>
        /// Returns the helper's line thickness index as is, or -1 without a frame or helper.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (null == frame)
            {
                return -1;
            }
            UIHelper helper = frame.GetUIHelper();
            if (null == helper)
            {
                return -1;
            }
            return helper.GetThicknessIndex();
        }
    }
    internal class ArrowStyleListUpdater : HclSelectEditableUpdater
    {
        /// <summary>
        /// Returns the helper's arrow info index as is, or -1 without a frame or helper.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (null == frame)
            {
                return -1;
            }
            UIHelper helper = frame.GetUIHelper();
            if (null == helper)
            {
                return -1;
            }
            return helper.GetArrowInfoIndex();
        }
    }
    internal class OutlineOptionDlgUpdater : HclUpdater
    {

    }
    internal class ArrowOptionDlgUpdater : HclUpdater
    {

    }

    internal class ShapeShadowButtonUpdater : HclUpdater
    {
        protected override bool OnIsEnabled()
        {
            HclFrame frame = HclApp.Instance.Current;

            if (frame == null)
            {
                return false;
            }

            // Enabled only when the frame reports action 45458 as enabled.
            return frame.IsEnabledAction(45458);
        }
    }

    internal class ShapeShadowListUpdater : HclSelectEditableUpdater
    {
        /// <summary>
        /// When true, OnGetSelectedIndex reads the text shadow index instead of the shape shadow
        /// index. Nothing in this class sets it, so it stays false unless a subclass changes it.
        /// </summary>
        protected bool isTextTab;

        /// <summary>
        /// Performs the whole update without calling base.OnUpdate: it initialises the widget, sets
        /// its selection, and then enables it. Only ISelectEditable widgets under an open frame are
        /// touched.
        /// </summary>
        protected override void OnUpdate(Widget widget, int flag)
        {           
            if (!(widget is ISelectEditable))
            {
                return;
            }
            HclFrame frame = HclApp.Instance.Current;

            if (frame == null)
            {
                return;
            }
            this.OnInit(widget);
         
                ISelectEditable seletable = widget as ISelectEditable;
                seletable.SelectedIndex = OnGetSelectedIndex(seletable.Id);
            // Each shadow gallery checks its own action. Any other id falls back to 45458, the
            // same action ShapeShadowButtonUpdater checks.
            switch(widget.Id)
            {
                case "IDC_OuterShadow":
                    widget.IsEnabled=frame.IsEnabledAction(45595);
                    break;
                case "IDC_InnerShadow":
                    widget.IsEnabled=frame.IsEnabledAction(45596);
                    break;
                case "IDC_PerspectiveShadow":
                    widget.IsEnabled=frame.IsEnabledAction(45597);
                    break;
                default:
                    widget.IsEnabled=frame.IsEnabledAction(45458);
                    break;
            }
        }

        /// <summary>
        /// The helper returns (item, group). Outer, inner and perspective galleries are groups 0, 1
        /// and 2, and any other id is group -1. Example: (4, 1) selects item 4 in IDC_InnerShadow
        /// and -1 elsewhere.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            if (id == null)
            {
                return -1;
            }
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
            {
                return -1;
            }
            UIHelper helper = frame.GetUIHelper();
            if (helper == null)
            {
                return -1;
            }

            var Preset = isTextTab ? helper.GetTextShadowIndex() : helper.GetShapeShadowIndex();
            int selectIndex = Preset.Key;          
            int selectGroupIndex = Preset.Value;
            int group = -1;
            if (id.Equals("IDC_OuterShadow"))
            {
                group = 0;
            }
            else if (id.Equals("IDC_InnerShadow"))
            {
                group = 1;
            }
            else if (id.Equals("IDC_PerspectiveShadow"))
            {
                group = 2;
            }
            if (selectGroupIndex == group)
            {
                return selectIndex;
            }
            return -1;
        }
    } 
}
