// Stand-in for the modeller's object model: the drawing's dimension settings the 3-D dimensions are
// shown with. The drawing's dimension style is kept by the drawing library's stand-in (025's native
// stand-in, stubs/FIDwgUtility), which FIDwgUtil reads it from.
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public static class CADDimensions
    {
        [DllImport("Autodesk.Catalyst.Freeway.Components.FIDwgUtility")]
        private static extern void SetStylePrecision(int precision, bool angular);

        /// <summary>Sets the decimal places of linear or angular dimensions in the drawing's dimension style.</summary>
        public static bool SetDimensionPrecision(int precision, bool angular)
        {
            SetStylePrecision(precision, angular);
            return true;
        }
    }
}
