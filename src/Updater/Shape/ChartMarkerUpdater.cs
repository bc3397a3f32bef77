/*
 * Fills chart data-marker formatting controls from the marker parameter set of the current frame.
 * Each updater gets the current frame and its UIHelper, and returns early (null, -1 or nothing) if
 * either is missing. It then walks nested items under the marker's style item to reach the fill or
 * pen subset it needs. The zone updaters set visibility from whether marker data exists and
 * disable the zone for a surface chart group. The header color updaters pull out a single color,
 * while the brush, gradient and angle updaters hand the fill-mode subset to their base classes,
 * which read it.
 */
using System;
using Hnc.Controls.Widgets;
using Hnc.Controls.Views;
using static Hnc.Controls.AttrType;

using HncParameterSetModule;
using HclAppModule;
using Hnc.Office.Util;

namespace Hcl.Updater.Shape
{
    /// <summary>
    /// Controls the marker fill zone's visibility and enabled state from two independent parameter
    /// sets: the chart marker set and the chart options set.
    /// </summary>
    class MarkerFillZoneUpdater : HclUpdater
    {
        /// <summary>
        /// Visibility is decided first and kept, so the zone can be visible yet disabled. IsEnabled
        /// is only ever set to false here and is never turned back on.
        /// </summary>
        protected override void OnVisible(Hnc.Controls.Widgets.Widget widget)
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return;

            // A missing marker set does not end the method early; the zone shows as Disable and
            // the surface check below still runs.
            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.kPT_ChartMarker);
            if (set != null)
                widget.Visibility = Visibility.Enable;
            else
                widget.Visibility = Visibility.Disable;

            // Without chart options, the visibility decision above is the whole result.
            HncParameterSet frameSet = uiHelper.GetParameterSet(ParameterType.kPT_ChartOpt);
            if (frameSet == null)
                return;

            if (frameSet.ItemExist((int)ParameterSetConts.ePSET_AxisThird))
            {
                // The third-axis subset holds the chart group type. Only the surface group
                // disables the widget; any other type leaves IsEnabled as it was.
                HncParameterSet thirdSet = frameSet.GetItemSet((int)ParameterSetConts.ePSET_AxisThird);
                if (thirdSet.ItemExist((int)ParameterSetConts.ePSET_ChartGroupType))
                {

                    int groupType = thirdSet.GetUInt((int)ParameterSetConts.ePSET_ChartGroupType);
                    if (groupType == (Int32)HncOfficeModule.chartGroupType.HCG_Surface)
                    {
                        widget.IsEnabled = false;
                    }
                }
                // Each nested subset is disposed after it is read, and the chart options set is
                // disposed after its child.
                thirdSet.Dispose();
                thirdSet = null;
            }
            frameSet.Dispose();
            frameSet = null;
        }
    }

    /// <summary>
    /// Adds no members, so the line zone follows exactly the same visibility and surface-disable
    /// rules as the fill zone.
    /// </summary>
    class MarkerLineZoneUpdater : MarkerFillZoneUpdater
    {
    }

    class MarkerHeaderColorBaseUpdater : ZoneHeaderColorBaseUpdater
    {
        /// <summary>
        /// Shared first step for the header color updaters. It returns the raw marker set, or null
        /// when there is no frame, helper or marker data, and callers walk down from there.
        /// </summary>
        protected HncParameterSet GetParameterMarkerSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.kPT_ChartMarker);
            return set;
        }
    }

    class MarkerFillZoneHeaderColorUpdater : MarkerHeaderColorBaseUpdater
    {
        /// <summary>
        /// Reads the fill header color along the path marker style, fill mode, item 40963, solid
        /// color, then ToColorInfo. A missing item or a null subset at any level returns null, so
        /// the header shows no color.
        /// </summary>
        protected override ColorInfo GetColorInfo()
        {
            HncParameterSet set = GetParameterMarkerSet();
            if (set == null)
                return null;
            if (!set.ItemExist((int)ParameterSetConts.ePSET_ChartMarker_ustyle))
                return null;

            HncParameterSet fillSet = set.GetItemSet((int)ParameterSetConts.ePSET_ChartMarker_ustyle);
            if (fillSet == null)
                return null;
            if (!fillSet.ItemExist((int)ParameterSetConts.ePSET_FillMode))
                return null;

            HncParameterSet baseSet = fillSet.GetItemSet((int)ParameterSetConts.ePSET_FillMode);
            if (baseSet == null)
                return null;
            // Item 40963 is addressed by its raw id, and its existence is checked before
            // GetItemSet, like every other level.
            if (!baseSet.ItemExist(40963))
                return null;

            HncParameterSet brushSet = baseSet.GetItemSet(40963);
            if (brushSet == null)
                return null;
            if (!brushSet.ItemExist((int)ParameterSetConts.ePSET_SolidColor))
                return null;

            HncParameterSet colorSet = brushSet.GetItemSet((int)ParameterSetConts.ePSET_SolidColor);
            if (colorSet == null)
                return null;
            return ParameterSetUtil.ToColorInfo(colorSet);
        }
    }

    class MarkerOutlineZoneHeaderColorUpdater : MarkerHeaderColorBaseUpdater
    {
        /// <summary>
        /// Reads the outline header color along the path marker style, pen fill mode, item 40971,
        /// pen, brush. The variable named brushSet holds the pen subset; the color comes from its
        /// Brush item. Any missing level returns null.
        /// </summary>
        protected override ColorInfo GetColorInfo()
        {
            HncParameterSet set = GetParameterMarkerSet();
            if (set == null)
                return null;
            if (!set.ItemExist((int)ParameterSetConts.ePSET_ChartMarker_ustyle))
                return null;

            HncParameterSet fillSet = set.GetItemSet((int)ParameterSetConts.ePSET_ChartMarker_ustyle);
            if (fillSet == null)
                return null;
            if (!fillSet.ItemExist((int)ParameterSetConts.ePSET_FillMode_Pen))
                return null;

            HncParameterSet penSet = fillSet.GetItemSet((int)ParameterSetConts.ePSET_FillMode_Pen);
            if (penSet == null)
                return null;
            if (!penSet.ItemExist(40971))
                return null;

            HncParameterSet baseSet = penSet.GetItemSet(40971);
            if (baseSet == null)
                return null;
            if (!baseSet.ItemExist((int)ParameterSetConts.ePSET_Pen))
                return null;

            HncParameterSet brushSet = baseSet.GetItemSet((int)ParameterSetConts.ePSET_Pen);
            if (brushSet == null)
                return null;
            if (!brushSet.ItemExist((int)ParameterSetConts.ePSET_Brush))
                return null;

            HncParameterSet colorSet = brushSet.GetItemSet((int)ParameterSetConts.ePSET_Brush);
            if (colorSet == null)
                return null;
            return ParameterSetUtil.ToColorInfo(colorSet);
        }
    }

    class MarkerFillTabUpdater : FillTabUpdater
    {
        /// <summary>
        /// When true, a picture flag of 1 ends the lookup with the image brush type. It is
        /// protected, so a derived updater can clear it to skip that check.
        /// </summary>
        protected bool isBrush = true;
        /// <summary>
        /// Returns the brush type of the marker fill, or -1 when the frame, helper, marker set or
        /// any nested item is missing.
        /// </summary>
        protected override int GetBrushType()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return -1;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return -1;

            //标识
            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.kPT_ChartMarker);
            if (set == null)
                return -1;

            // The picture flag is tested before walking the style items, because a marker shown as
            // a picture has no brush type to read.
            if (isBrush && set.ItemExist((int)ParameterSetConts.ePSET_ChartMarker_uPictureFlag))
            {
                //标识为图片时没有画刷类型
                if (set.GetInt((int)ParameterSetConts.ePSET_ChartMarker_uPictureFlag) == 1)
                    return (int)BrushType.eBT_Image;
            }
            if (!set.ItemExist((int)ParameterSetConts.ePSET_ChartMarker_ustyle))
                return -1;

            HncParameterSet fillSet = set.GetItemSet((int)ParameterSetConts.ePSET_ChartMarker_ustyle);
            if (fillSet == null)
                return -1;

            if (!fillSet.ItemExist((int)ParameterSetConts.ePSET_FillMode))
                return -1;

            HncParameterSet brushSet = fillSet.GetItemSet((int)ParameterSetConts.ePSET_FillMode);
            if (brushSet == null)
                return -1;

            if (!brushSet.ItemExist((int)ParameterSetConts.ePSET_Brush))
                return -1;

            int brushType = brushSet.GetInt((int)ParameterSetConts.ePSET_Brush);

            // Solid and SolidGradual are swapped before returning. A stored eBT_Solid is reported
            // as eBT_SolidGradual and the reverse; every other brush type passes through
            // unchanged.
            if (brushType == (int)BrushType.eBT_Solid)
                brushType = (int)BrushType.eBT_SolidGradual;
            else if (brushType == (int)BrushType.eBT_SolidGradual)
                brushType = (int)BrushType.eBT_Solid;

            return brushType;
        }
    }

    class MarkerSolidBrushUpdater : SolidBrushUpdater
    {
        /// <summary>
        /// Returns the fill-mode subset for the base solid-brush logic to read, or null if any
        /// level on the path is missing.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;


            //标识
            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.kPT_ChartMarker);
            if (set == null)
                return null;

            if (!set.ItemExist((int)ParameterSetConts.ePSET_ChartMarker_ustyle))
                return null;

            HncParameterSet fillSet = set.GetItemSet((int)ParameterSetConts.ePSET_ChartMarker_ustyle);
            if (fillSet == null)
                return null;

            if (!fillSet.ItemExist((int)ParameterSetConts.ePSET_FillMode))
                return null;

            HncParameterSet brushSet = fillSet.GetItemSet((int)ParameterSetConts.ePSET_FillMode);
            if (brushSet == null)
                return null;

            return brushSet;
        }
    }

    class MarkerFillColorUpdater : SolidBrushUpdater
    {
        /// <summary>
        /// Follows the same path as the marker solid brush updater and returns the same fill-mode
        /// subset.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;


            //标识
            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.kPT_ChartMarker);
            if (set == null)
                return null;

            if (!set.ItemExist((int)ParameterSetConts.ePSET_ChartMarker_ustyle))
                return null;

            HncParameterSet fillSet = set.GetItemSet((int)ParameterSetConts.ePSET_ChartMarker_ustyle);
            if (fillSet == null)
                return null;

            if (!fillSet.ItemExist((int)ParameterSetConts.ePSET_FillMode))
                return null;

            HncParameterSet brushSet = fillSet.GetItemSet((int)ParameterSetConts.ePSET_FillMode);
            if (brushSet == null)
                return null;

            return brushSet;
        }
    }

    class MarkerFillGradationListUpdater : FillGradationListUpdater
    {
        /// <summary>
        /// GetGradientBrushIndex returns a pair: Value true maps to group 0 and false to group 1.
        /// Only the list group whose index matches gets Key as its selection, and the others get
        /// -1. Example: Key 5 with Value false gives 5 for group 1 and -1 for group 0.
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

            var curKeyValue = uiHelper.GetGradientBrushIndex(ParameterType.kPT_ChartMarkerFillSet);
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

    class MarkerGradientBrushAngleUpdater : GradientBrushAngleUpdater
    {
        /// <summary>
        /// Has no angle-item check, so the angle control gets the fill-mode subset whenever it
        /// exists.
        /// </summary>
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            //标识
            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.kPT_ChartMarker);
            if (set == null)
                return null;

            if (!set.ItemExist((int)ParameterSetConts.ePSET_ChartMarker_ustyle))
                return null;

            HncParameterSet fillSet = set.GetItemSet((int)ParameterSetConts.ePSET_ChartMarker_ustyle);
            if (fillSet == null)
                return null;

            if (!fillSet.ItemExist((int)ParameterSetConts.ePSET_FillMode))
                return null;

            HncParameterSet brushSet = fillSet.GetItemSet((int)ParameterSetConts.ePSET_FillMode);
            if (brushSet == null)
                return null;

            return brushSet;
        }
    }

    class MarkerGradientBrushUpdater : GradientBrushUpdater
    {
        protected override HncParameterSet GetParameterSet()
        {
            HclFrame frame = HclApp.Instance.Current;
            if (frame == null)
                return null;

            HclAppModule.UIHelper uiHelper = frame.GetUIHelper();
            if (uiHelper == null)
                return null;

            //标识
            HncParameterSet set = uiHelper.GetParameterSet(ParameterType.kPT_ChartMarker);
            if (set == null)
                return null;

            if (!set.ItemExist((int)ParameterSetConts.ePSET_ChartMarker_ustyle))
                return null;

            HncParameterSet fillSet = set.GetItemSet((int)ParameterSetConts.ePSET_ChartMarker_ustyle);
            if (fillSet == null)
                return null;

            if (!fillSet.ItemExist((int)ParameterSetConts.ePSET_FillMode))
                return null;

            HncParameterSet brushSet = fillSet.GetItemSet((int)ParameterSetConts.ePSET_FillMode);
            if (brushSet == null)
                return null;

            // Unlike the angle updater, this one also requires the gradient angle item, and
            // returns null without it so the base finds no gradient.
            if (!brushSet.ItemExist((int)ParameterSetConts.ePSET_GradientBrushAngle))
                return null;

            return brushSet;
        }
    }
}
