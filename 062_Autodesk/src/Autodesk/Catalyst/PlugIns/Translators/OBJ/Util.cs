/*
 * Parses numbers with the invariant culture and NumberStyles.Any, so '.' is the decimal point
 * under any machine locale; text that does not parse throws instead of returning a default.
 */
using System;
using System.Globalization;

namespace Autodesk.Catalyst.PlugIns.Translators.OBJ
{
    public class Util
    {
        public static float parseFloat(string sVal)
        {
            return Single.Parse(sVal, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
        }
        public static double parseDouble(string sVal)
        {
            return Double.Parse(sVal, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
        }
        public static int parseInt(string sVal)
        {
            return Int32.Parse(sVal, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat);
        }
    }
}
