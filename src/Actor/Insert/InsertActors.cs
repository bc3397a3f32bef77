/*
 * Maps chart gallery button ids to a chart type and builds the parameter set that inserts a chart
 * of that type and sub type. InsertChartListActor handles the six top-level chart galleries, and
 * the item picked in a gallery is passed through as the sub type. InsertChartToolBoxListActor
 * splits each chart type across several smaller galleries. It therefore adds each gallery's first
 * sub type to the picked item before the index is passed on. A null or unknown id gives -1 for the
 * group in both classes.
 */
using HclAppModule;
using Hnc.Controls;
using Hnc.Controls.Views;
using Hnc.Controls.Widgets;
using HclEngineWrapper;
using HncParameterSetModule;
using HncBaseModule;
using HncOfficeModule;

using Hcl;

#pragma warning disable 1591

namespace Hcl.Actor.Insert
{
    /// <summary>
    /// The group index here is the HCELL_CHART_TYPE value itself, so it goes straight into the
    /// CHART_TYPE item with no further translation.
    /// </summary>
    class InsertChartListActor : HclSelectEditableActor
    {
        protected override int OnGetGroupIndex(string id)
        {
            if (id == null)
                return -1;

            switch (id)
            {
                case "IDC_HorizBarChart":
                    return (int)ChartParameter.HCELL_CHART_TYPE.BART_CHART;

                case "IDC_VertBarChart":
                    return (int)ChartParameter.HCELL_CHART_TYPE.COLUMN_CHART;

                case "IDC_LineChart":
                    return (int)ChartParameter.HCELL_CHART_TYPE.LINE_CHART;

                case "IDC_PieChart":
                    return (int)ChartParameter.HCELL_CHART_TYPE.PIE_CHART;

                case "IDC_ScatterChart":
                    return (int)ChartParameter.HCELL_CHART_TYPE.SCATTER_CHART;

                case "IDC_EtcChart":
                    return (int)ChartParameter.HCELL_CHART_TYPE.ETC_CHART;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Builds an XPARASET_HCELL_INSERT_CHART set with the chart type from groupIndex and the
        /// sub type from itemIndex. An itemIndex of -1 means nothing was picked and gives null. For
        /// example, group COLUMN_CHART with item 2 writes CHART_TYPE = COLUMN_CHART and
        /// CHART_SUB_TYPE = 2.
        /// </summary>
        protected override HncParameterSet OnGetParameterSet(int groupIndex, int itemIndex)
        {
            if (itemIndex == -1)
                return null;

            HncParameterSet set = new HncParameterSet(HwpCtrl.XPARASET_HCELL_INSERT_CHART);
            set.SetUInt((int)ChartParameter.HCELL_CHART_ITEM_SET.CHART_TYPE, 9, groupIndex);
            set.SetUInt((int)ChartParameter.HCELL_CHART_ITEM_SET.CHART_SUB_TYPE, 9, itemIndex);

            return set;
        }
    }

    /// <summary>
    /// Several toolbox ids share one chart type, and each id starts at its own sub type within that
    /// type.
    /// </summary>
    class InsertChartToolBoxListActor : InsertChartListActor
    {
        /// <summary>
        /// Collapses the variants of each family onto the family's chart type, so IDC_CylinderCol
        /// and IDC_2DVertBar both give COLUMN_CHART. The area ids count as LINE_CHART and
        /// IDC_3DDoughnut as PIE_CHART. IDC_Stock, IDC_Rader and IDC_Surface all give ETC_CHART.
        /// </summary>
        protected override int OnGetGroupIndex(string id)
        {
            if (id == null)
                return -1;

            switch (id)
            {
                case "IDC_2DHorizBar":
                case "IDC_3DHorizBar":
                case "IDC_CylinderBar":
                case "IDC_ConBar":
                case "IDC_PyramidBar":
                    return (int)ChartParameter.HCELL_CHART_TYPE.BART_CHART;

                case "IDC_2DVertBar":
                case "IDC_3DVertBar":
                case "IDC_CylinderCol":
                case "IDC_ConCol":
                case "IDC_PyramidCol":
                    return (int)ChartParameter.HCELL_CHART_TYPE.COLUMN_CHART;

                case "IDC_2DLine":
                case "IDC_3DLine":
                case "IDC_2DArea":
                case "IDC_3DArea":
                    return (int)ChartParameter.HCELL_CHART_TYPE.LINE_CHART;

                case "IDC_2DPie":
                case "IDC_3DPie":
                case "IDC_3DDoughnut":
                    return (int)ChartParameter.HCELL_CHART_TYPE.PIE_CHART;

                case "IDC_Scatter":
                case "IDC_Bubble":
                    return (int)ChartParameter.HCELL_CHART_TYPE.SCATTER_CHART;

                case "IDC_Stock":
                case "IDC_Rader":
                case "IDC_Surface":
                    return (int)ChartParameter.HCELL_CHART_TYPE.ETC_CHART;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Turns the position picked inside one toolbox gallery into an absolute sub type by adding
        /// that gallery's first sub type. For example, item 2 in IDC_3DVertBar becomes
        /// HCELL_3DVERT_BAR + 2. The itemIndex handed on is then a full HCELL_CHART_SUB_TYPE value,
        /// while groupIndex stays as OnGetGroupIndex produced it.
        /// </summary>
        protected override void OnModifyIndex(Widget sender, string id, ref int groupIndex, ref int itemIndex)
        {
            itemIndex += GetChartStartIndex(id);
        }

        /// <summary>
        /// Returns the HCELL_CHART_SUB_TYPE of the first entry in each toolbox gallery, with one
        /// case for each of the 22 ids that OnGetGroupIndex accepts. A null id or any other id
        /// gives -1.
        /// </summary>
        private static int GetChartStartIndex(string id)
        {
            if (id == null)
                return -1;

            switch (id)
            {
                case "IDC_2DHorizBar":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_2DHORIZ_BAR ;

                case "IDC_3DHorizBar":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3DHORIZ_BAR;

                case "IDC_CylinderBar":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3DHORIZCYLINDER_BAR;

                case "IDC_ConBar":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3DHORIZCON_BAR;

                case "IDC_PyramidBar":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3DHORIZPYRAMID_BAR;

                case "IDC_2DVertBar":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_2DVERT_BAR;

                case "IDC_3DVertBar":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3DVERT_BAR;

                case "IDC_CylinderCol":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3DVERTCYLINDER_COLUMN;

                case "IDC_ConCol":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3DVERTCON_COLUMN;

                case "IDC_PyramidCol":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3DVERTPYRAMID_COLUMN;

                case "IDC_2DLine":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_2D_LINE;

                case "IDC_3DLine":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3D_LINE;

                case "IDC_2DArea":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_2D_AREA;

                case "IDC_3DArea":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3D_AREA;

                case "IDC_2DPie":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_2D_PIE;

                case "IDC_3DPie":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3D_PIE;

                case "IDC_3DDoughnut":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_3D_DOUGHNUT;

                case "IDC_Scatter":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_SCATTER;

                case "IDC_Bubble":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_BUBBLE;

                case "IDC_Stock":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_STOCK;

                case "IDC_Rader":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_RADAR;

                case "IDC_Surface":
                    return (int)ChartParameter.HCELL_CHART_SUB_TYPE.HCELL_SURFACE;

                default:
                    return -1;
            }
        }

    }
}
