// Stand-in for the modelling framework: the units a document shows its lengths and angles in.
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class Units
    {
        public Units(Document document)
        {
            Document = document;
        }

        /// <summary>A copy of the document's units, for conversions.</summary>
        public Units(Units units)
            : this(units.Document)
        {
            LengthDisplayUnit = units.LengthDisplayUnit;
            AngleDisplayUnit = units.AngleDisplayUnit;
        }

        public Document Document { get; private set; }

        public LengthUnit LengthDisplayUnit { get; set; } = LengthUnit.MilliMeter;

        public AngleUnit AngleDisplayUnit { get; set; } = AngleUnit.Degree;

        private static double MillimetersPer(LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.LengthUnit_Cm: return 10.0;
                case LengthUnit.LengthUnit_M: return 1000.0;
                case LengthUnit.LengthUnit_In: return 25.4;
                case LengthUnit.LengthUnit_Ft: return 304.8;
                default: return 1.0;
            }
        }

        private static double RadiansPer(AngleUnit unit)
        {
            return unit == AngleUnit.Degree ? System.Math.PI / 180.0 : unit == AngleUnit.Rev ? 2.0 * System.Math.PI : 1.0;
        }

        public double ConvertLengthUnit(double value, LengthUnit from, LengthUnit to)
        {
            return value * MillimetersPer(from) / MillimetersPer(to);
        }

        /// <summary>The factor a length in one unit is multiplied by to give it in the other.</summary>
        public double GetLengthUnitConversionFactor(LengthUnit from, LengthUnit to)
        {
            return ConvertLengthUnit(1.0, from, to);
        }

        public double ConvertAngleUnit(double value, AngleUnit from, AngleUnit to)
        {
            return value * RadiansPer(from) / RadiansPer(to);
        }

        /// <summary>Reads a number with an optional unit ("12.5 mm", "3in", "45 deg"; none: the display unit)
        /// and gives it in the internal unit.</summary>
        public bool GetValueFromString(string text, UnitType type, ref double value)
        {
            if (text == null)
                return false;
            string s = text.Trim().ToLowerInvariant();
            string[] suffixes = type == UnitType.Length ? new[] { "mm", "cm", "in", "ft", "m" } : new[] { "deg", "rad" };
            string suffix = null;
            foreach (string candidate in suffixes)
                if (s.EndsWith(candidate)) { suffix = candidate; s = s.Substring(0, s.Length - candidate.Length).Trim(); break; }
            double number;
            if (!double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                return false;
            if (type == UnitType.Length)
            {
                LengthUnit from = suffix == "mm" ? LengthUnit.MilliMeter : suffix == "cm" ? LengthUnit.CentiMeter : suffix == "m" ? LengthUnit.Meter
                    : suffix == "in" ? LengthUnit.Inch : suffix == "ft" ? LengthUnit.Foot : LengthDisplayUnit;
                value = ConvertLengthUnit(number, from, LengthUnit.InternalUnit);
            }
            else
            {
                AngleUnit from = suffix == "deg" ? AngleUnit.Degree : suffix == "rad" ? AngleUnit.Radian : AngleDisplayUnit;
                value = ConvertAngleUnit(number, from, AngleUnit.Default);
            }
            return true;
        }

        /// <summary>The abbreviation a length in the unit is shown with ("mm", "in").</summary>
        public string GetLengthUnitSpecifier(LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.LengthUnit_Cm: return "cm";
                case LengthUnit.LengthUnit_M: return "m";
                case LengthUnit.LengthUnit_In: return "in";
                case LengthUnit.LengthUnit_Ft: return "ft";
                default: return "mm";
            }
        }

        /// <summary>A volume given in cubes of one length unit, in cubes of the other.</summary>
        public double ConvertVolumeUnit(double value, LengthUnit from, LengthUnit to)
        {
            double factor = GetLengthUnitConversionFactor(from, to);
            return value * factor * factor * factor;
        }

        /// <summary>Decimal places lengths are shown with.</summary>
        public ushort LengthDisplayPrecision { get; set; } = 2;
    }
}
