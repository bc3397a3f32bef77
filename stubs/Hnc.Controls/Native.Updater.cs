// Stand-in for the maker's UI framework (Hnc.Controls.Native): units of the number combos and their conversion, and
// the border of a drop-down that measures its height again.
namespace Hnc.Controls.Native
{
    public enum UnitType { CHAR, POINT, PERCENT }

    public static partial class UnitTypeConverter
    {
        /// <summary>A value in one unit in the combo's base unit: the same unit keeps it, another scales it by the ratio.</summary>
        public static double ToLogical(double value, UnitType from, UnitType baseUnit, double ratio)
        {
            return from == baseUnit ? value : value * ratio;
        }
    }

    public partial class PopupBorder : System.Windows.Controls.Border
    {
        public void ResetHeightMeasure() { InvalidateMeasure(); }
    }
}
