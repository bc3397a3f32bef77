/*
 * Drives gradient controls for shapes, text and chart markers. GradientStyleUpdater maps a
 * parameter type and a pen flag to one UIHelper style getter. Its subclasses fix that pair in
 * their constructors, then either check the gradient-type button whose id matches the style or
 * enable the gradation list button for styles 0 to 3. The list updaters pick a selected index from
 * the helper's gradient index pair, and the linear updater reports the text gradient group type.
 */
using HclAppModule;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;

namespace Hcl.Updater.Shape
{  
    class TextFillGradationLinearUpdater : FillGradationLinearUpdater
    {
        /// <summary>
        /// Returns 0, not -1, when there is no frame or helper; otherwise it returns the helper's
        /// text gradient group type.
        /// </summary>
        protected override int GetGradientGroupType()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return 0;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return 0;

            return uiHelper.GetTextGradientGroupType();
        }
    }

    class GradationDirectionListUpdater : FillGradationListUpdater
    {
        /// <summary>
        /// Uses only the pair's Key and ignores Value, so every group shows the same selection,
        /// unlike the marker and text lists, which match Value to the group.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            if (id == null)
                return -1;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return -1;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return -1;

            return uiHelper.GetGradientBrushIndex(ParameterType.kPT_FillColorSet).Key;
        }

        /// <summary>
        /// The item count comes from GetGradientBrushCount and is 0 without a frame or helper.
        /// </summary>
        protected override int OnGetItemCount(string id)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return 0;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return 0;

            return uiHelper.GetGradientBrushCount();
        }
    }

    class GradientStyleUpdater : HclUpdater
    {       
        /// <summary>
        /// Passed straight to the helper style getter; subclass constructors set it together with
        /// type.
        /// </summary>
        protected bool IsPen = false;
        /// <summary>
        /// Chooses which helper getter GetStyle calls, and must be set in the constructor before
        /// any update runs.
        /// </summary>
        protected ParameterType type { get; set; }
        /// <summary>
        /// Returns the current gradient style for type, or -1 when there is no frame or helper, or
        /// when the type has no getter.
        /// </summary>
        protected int GetStyle()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return -1;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return -1;

            int style = -1;

            switch (type)
            {
                //填充箭头
                case ParameterType.kPT_FillColorSet:
                case ParameterType.kPT_ChartGradPenSet:
                    style = uiHelper.GetGradientStyle(IsPen);
                    break;
                //文本填充箭头
                case ParameterType.kPT_TextFillSet:
                //文本外边界填充箭头
                case ParameterType.kPT_TextOutlineFillSet:
                    style = uiHelper.GetTextGradientStyle(IsPen);
                    break;
                //数据标记外框箭头
                case ParameterType.kPT_ChartMarkerGradPenSet:
                //数据标记填充箭头
                case ParameterType.kPT_ChartMarkerFillSet:
                    style = uiHelper.GetChartMarkerGradientStyle(IsPen);
                    break;
                //线杆类型箭头
                case ParameterType.kPT_TubeBarZoneSet:
                    break;
                //带状图箭头
                case ParameterType.kPT_BarZoneSet:
                    break;
            }
            return style;
        }
    }

    class GradientTypeUpdater : GradientStyleUpdater
    {
        /// <summary>
        /// Checks the button only when its mapped style equals the current style. An unrecognized
        /// id maps to -1, and -1 also equals an unresolved style, so such a button is checked in
        /// that case.
        /// </summary>
        protected override void OnUpdate(Hnc.Controls.Widgets.Widget widget, int flag)
        {
            Button button = widget as Button;
            if (button == null)
                return;
            int style = GetStyle();
            button.IsChecked = (GetButtonStyle(button.Id) == style) ? true : false;
        }

        /// <summary>
        /// Maps the four gradient button ids to styles 0 to 3; any other id gives -1.
        /// </summary>
        protected int GetButtonStyle(string id)
        {
            switch (id)
            {
                case "IDC_Gradient_Linear": return 0;
                case "IDC_Gradient_Radar":  return 1;
                case "IDC_Gradient_Square": return 2;
                case "IDC_Gradient_Path":   return 3;
            }
            return -1;
        }

        public GradientTypeUpdater()
        {
        }
    }

    /// <summary>
    /// The six subclasses below each fix one pair. The fill, text fill and marker fill updaters use
    /// IsPen false; the outline, text outline and marker outline updaters use IsPen true.
    /// </summary>
    class FillGradientTypeUpdater : GradientTypeUpdater
    {
        public FillGradientTypeUpdater() 
        {
            IsPen = false;
            type = ParameterType.kPT_FillColorSet;
        }
    }

    class OutlineGradientTypeUpdater : GradientTypeUpdater
    {
        public OutlineGradientTypeUpdater()
        {
            IsPen = true;
            type = ParameterType.kPT_ChartGradPenSet;
        }
    }

    class TextGradientTypeUpdater : GradientTypeUpdater
    {
        public TextGradientTypeUpdater()
        {
            IsPen = false;
            type = ParameterType.kPT_TextFillSet;
        }
    }

    class TextOutlineGradientTypeUpdater : GradientTypeUpdater
    {
        public TextOutlineGradientTypeUpdater()
        {
            IsPen = true;
            type = ParameterType.kPT_TextOutlineFillSet;
        }
    }

    class MarkerFillGradientTypeUpdater : GradientTypeUpdater
    {
        public MarkerFillGradientTypeUpdater()
        {
            IsPen = false;
            type = ParameterType.kPT_ChartMarkerFillSet;
        }
    }

    class MarkerOutlineGradientTypeUpdater : GradientTypeUpdater
    {
        public MarkerOutlineGradientTypeUpdater()
        {
            IsPen = true;
            type = ParameterType.kPT_ChartMarkerGradPenSet;
        }
    }

    class GradationListButtonUpdater : GradientStyleUpdater
    {
        /// <summary>
        /// Enabled only for styles 0 to 3, the same values GetButtonStyle maps. Style 3 enables the
        /// button; -1 disables it.
        /// </summary>
        protected override bool OnIsEnabled()
        {
            int style = GetStyle();
            if(0 <= style && 3 >= style)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// These subclasses use the same type and IsPen pairs as the gradient type updaters, so a
    /// button's checked state and its list's enabled state follow one style.
    /// </summary>
    class GradationDirectionListButtonUpdater : GradationListButtonUpdater
    {
        public GradationDirectionListButtonUpdater()
        {
            IsPen = false;
            type = ParameterType.kPT_FillColorSet;
        }
    }

    class OutlineGradationListButtonUpdater : GradationListButtonUpdater
    {
        public OutlineGradationListButtonUpdater()
        {
            IsPen = true;
            type = ParameterType.kPT_ChartGradPenSet;
        }
    }

    class TextGradationListButtonUpdater : GradationListButtonUpdater
    {
        public TextGradationListButtonUpdater()
        {
            IsPen = false;
            type = ParameterType.kPT_TextFillSet;
        }
    }

    class TextOutlineGradationListButtonUpdater : GradationListButtonUpdater
    {
        public TextOutlineGradationListButtonUpdater()
        {
            IsPen = true;
            type = ParameterType.kPT_TextOutlineFillSet;
        }
    }

    class MarkerGradationListButtonUpdater : GradationListButtonUpdater
    {
        public MarkerGradationListButtonUpdater()
        {
            IsPen = false;
            type = ParameterType.kPT_ChartMarkerFillSet;
        }
    }

    class MarkerOutlineGradationListButtonUpdater : GradationListButtonUpdater
    {
        public MarkerOutlineGradationListButtonUpdater()
        {
            IsPen = true;
            type = ParameterType.kPT_ChartMarkerGradPenSet;
        }
    }

    class TextFillGradationListUpdater : FillGradationListUpdater
    {
        /// <summary>
        /// Value true maps to group 0 and false to group 1; only the matching group gets Key, and
        /// the others get -1.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            if (id == null)
                return -1;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return -1;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return -1;

            var curKeyValue = uiHelper.GetGradientBrushIndex(ParameterType.kPT_TextFillSet);
            int gradientType = curKeyValue.Value ? 0 : 1;
            int curIndex = curKeyValue.Key;
            int index = OnGetGroupIndex(id);
            if(gradientType == index)
            {
                return curIndex;
            }
            return -1;
        }
    }

    class TextOutlineGradientDirectionUpdater : FillGradationListUpdater
    {
        /// <summary>
        /// Follows the same group matching as the text fill list, but reads the text outline fill
        /// set.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            if (id == null)
                return -1;

            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return -1;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return -1;

            var curKeyValue = uiHelper.GetGradientBrushIndex(ParameterType.kPT_TextOutlineFillSet);
            int gradientType = curKeyValue.Value ? 0 : 1;
            int curIndex = curKeyValue.Key;
            int index = OnGetGroupIndex(id);
            if (gradientType == index)
            {
                return curIndex;
            }
            return -1;
        }
    }
}
