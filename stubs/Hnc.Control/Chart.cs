// Stand-in for the maker's chart control (Hnc.Control.Chart): the numbers of the parts of a chart that the engine
// reports as selected.
namespace Hnc.Control.Chart
{
    public enum HwpCtlChartFormNum
    {
        hwpCtlChartArea, hwpCtlPlotArea, hwpCtlChartTitle, hwpCtlChartLegend,
        hwpCtlChartDataTable, hwpCtlWalls, hwpCtlBackWall, hwpCtlSideWall,
        hwpCtlFloor, hwpCtlCategoryAxis, hwpCtlCategoryAxisTitle, hwpCtlCategoryAxisMajorGridline,
        hwpCtlCategoryAxisMinorGridline, hwpCtlValueAxis, hwpCtlValueAxisTitle, hwpCtlValueAxisMajorGridline,
        hwpCtlValueAxisMinorGridline, hwpCtlSeriesAxis, hwpCtlSeriesAxisMajorGridline, hwpCtlSeriesAxisMinorGridline,
        hwpCtlDisplayUnitLabel, hwpCtlSecondaryCategoryAxis, hwpCtlSecondaryCategoryAxisTitle, hwpCtlSecondaryCategoryAxisMajorGridline,
        hwpCtlSecondaryCategoryAxisMinorGridline, hwpCtlSecondaryValueAxis, hwpCtlSecondaryValueAxisTitle, hwpCtlSecondaryValueAxisMajorGridline,
        hwpCtlSecondaryValueAxisMinorGridline, hwpCtlSecondaryDisplayUnit
    }
}
