/*
 * Supplies text fill and text outline brush controls with the parameter set their base updaters
 * read. Every override returns null when there is no frame or UIHelper. Outline sets come from
 * GetTextBrushSet(true), solid fill from GetTextBrushSet(), and gradient, hatch and image fills
 * from the text color set. Gradient sets are returned only if they hold an angle item; otherwise
 * they are disposed and null is returned.
 */
using Hnc.Controls.Widgets;
using Hnc.Office.Util;
using Hnc.Controls.Views;

using HclAppModule;
using HncParameterSetModule;

namespace Hcl.Updater.Shape
{
    class TextOutlineSolidBrushUpdater : OutlineSolidBrushUpdater
    {
        /// <summary>
        /// Passes true to GetTextBrushSet, unlike the fill variant. The set is returned only when
        /// it has a solid brush color item.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            //文本外形颜色信息应该取插入点/选区的文本属性，而不是从线条参数取。
            HncParameterSet set = uiHelper.GetTextBrushSet(true);
            if (set == null)
                return null;

            if (!set.ItemExist((int)ParameterSetConts.ePSET_SolidBrushColor))  //如果没有此数据项则认为是灰度值
            {
                set.Dispose();
                set = null;
                return null;
            }
            return set;
        }
    }

    class TextFillSolidBrushUpdater : SolidBrushUpdater
    {
        /// <summary>
        /// Returns the helper's set as is, with no item check, so the base handles a set without a
        /// solid color.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            //文本外形颜色信息应该取插入点/选区的文本属性，而不是从线条参数取。
            return uiHelper.GetTextBrushSet();
        }
    }

    class TextFillGradientBrushUpdater : GradientBrushUpdater
    {
        /// <summary>
        /// Requires the gradient angle item; a set without it is disposed here and null is
        /// returned, so the base never receives it.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.kPT_TextColorSet);
            if (set == null)
                return null;

            if (!set.ItemExist((int)ParameterSetConts.ePSET_GradientBrushAngle))  //如果没有这个数据项则表明是百叶窗画刷
            {
                set.Dispose();
                set = null;
                return null;
            }
            return set;
        }
    }

    class TextFillGradientBrushAngleUpdater : GradientBrushAngleUpdater
    {
        /// <summary>
        /// Applies the same angle-item filter as the gradient updater, so the gradient control and
        /// its angle control accept or reject the same sets.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.kPT_TextColorSet);
            if (set == null)
                return null;

            if (!set.ItemExist((int)ParameterSetConts.ePSET_GradientBrushAngle))  //如果没有这个数据项则表明是百叶窗画刷
            {
                set.Dispose();
                set = null;
                return null;
            }
            return set;
        }
    }

    class TextFillHatchBrushUpdater : HatchBrushUpdater
    {
        /// <summary>
        /// Returns the text color set unfiltered; the base hatch logic decides what to read from
        /// it.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            return uiHelper.GetParameterSet(ParameterType.kPT_TextColorSet);
        }
    }

    class TextHatchForegroundColorListUpdater : HclShapeColorPickerUpdater
    {
        /// <summary>
        /// Binds the base color picker to the text hatch color set type.
        /// </summary>
        public TextHatchForegroundColorListUpdater() : base(ParameterType.kPT_TextHatchColorSet){}
    }

    /// <summary>
    /// The hatch alpha and background updaters add nothing to HclUpdater.
    /// </summary>
    class TextHatchForegroundAlphaUpdater : HclUpdater
    {
    }

    class TextHatchBackgroundColorListUpdater : HclUpdater
    {
    }

    class TextHatchBackgroundAlphaUpdater : HclUpdater
    {
    }

    class TextFillImageBrushUpdater : ImageBrushUpdater
    {
        /// <summary>
        /// Returns the text color set unfiltered for the base image-brush logic.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            return uiHelper.GetParameterSet(ParameterType.kPT_TextColorSet);
        }
    }

    class TextFillHatchListUpdater : FillHatchListUpdater
    {
        /// <summary>
        /// Ignores id and returns the helper's text hatch index, so every list group gets the same
        /// selection.
        /// </summary>
        protected override int OnGetSelectedIndex(string id)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return -1;
             
            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if(uiHelper == null)
                return -1;

            return uiHelper.GetTextHatchBrushIndex();
        }
    }

    class TextOutlineGradientBrushUpdater : OutlineGradientBrushUpdater
    {
        /// <summary>
        /// Uses the same angle-item filter as the fill gradient updater, but reads the set from
        /// GetTextBrushSet(true).
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSet set = uiHelper.GetTextBrushSet(true);
            if (set == null)
                return null;

            if (!set.ItemExist((int)ParameterSetConts.ePSET_GradientBrushAngle))  //如果没有这个数据项则表明是百叶窗画刷
            {
                set.Dispose();
                set = null;
                return null;
            }
            return set;
        }
    }

    class TextOutlineGradientBrushAngleUpdater : OutlineGradientBrushAngleUpdater
    {
        /// <summary>
        /// Matches the outline gradient updater's filter, so the outline gradient and angle
        /// controls see the same set.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSet set = uiHelper.GetTextBrushSet(true);
            if (set == null)
                return null;

            if (!set.ItemExist((int)ParameterSetConts.ePSET_GradientBrushAngle))  //如果没有这个数据项则表明是百叶窗画刷
            {
                set.Dispose();
                set = null;
                return null;
            }
            return set;
        }
    }
}
