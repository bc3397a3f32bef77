// Stand-in for the maker's UI framework (Hnc.Controls.Native): units of measure and their conversion, as the
// number boxes use them, and the window capture (nothing is drawn: it gives an empty image).
using System;

namespace Hnc.Controls.Native
{
    public static partial class UnitTypeConverter
    {
        /// <summary>Units of each type in an inch.</summary>
        public static double PerInch(UnitType unit) { return unit == UnitType.CHAR ? 7.2 : 72; }

        /// <summary>A value in a unit as logical units (logicalPerInch in an inch), times the ratio.</summary>
        public static double ToLogical(double value, UnitType unit, int logicalPerInch, double ratio)
        {
            return value / PerInch(unit) * logicalPerInch * ratio;
        }

        /// <summary>A value kept in baseUnit as text in unit, rounded to precision, on the scale of ToLogical: the same unit keeps it, another divides it by the ratio.</summary>
        public static string ValueToString(double value, UnitType unit, UnitType baseUnit, int precision, double ratio, bool trimZero)
        {
            double converted = Math.Round(unit == baseUnit ? value : value / (ratio == 0 ? 1 : ratio), precision);
            return converted.ToString(trimZero ? "0.##########" : "F" + precision, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public static partial class DefaultPrecision
    {
        public static int GetDefaultPrecision(UnitType unit) { return 1; }
    }

    public static partial class CaptureWindowImpl
    {
        public static Image GetImage(FrameWindowImpl window, Engine engine) { return Image.CreateNullImage(); }
    }

    public partial class FrameWindowImpl : System.Windows.FrameworkElement { }
}

namespace Hnc.Controls
{
    public partial class Framework
    {
        public Native.UnitType DefaultUnit { get; set; }
        public Native.UnitType GetDefaultUnit() { return DefaultUnit; }
    }
}

namespace Hnc.Controls.Widgets
{
    public partial class SpinCombo
    {
        public int Precision { get; set; } = 1;
    }
}
