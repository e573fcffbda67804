// Stand-in for the modelling framework: the cultures the application runs under.
using System.Globalization;

namespace Autodesk.Catalyst.Components.Core.Localization
{
    public static class LocalizationUtils
    {
        public static CultureInfo CurrentCulture
        {
            get { return CultureInfo.CurrentCulture; }
        }

        public static CultureInfo CurrentUICulture
        {
            get { return CultureInfo.CurrentUICulture; }
        }
    }
}
