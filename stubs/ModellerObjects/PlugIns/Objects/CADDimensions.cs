// Stand-in for the modeller's object model: the drawing's dimension settings the 3-D dimensions are
// shown with (the drawing library's style, which is not here, so they are kept here).
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public static class CADDimensions
    {
        /// <summary>Decimal places of linear dimensions.</summary>
        public static int LinearPrecision { get; private set; }

        /// <summary>Decimal places of angular dimensions.</summary>
        public static int AngularPrecision { get; private set; }

        /// <summary>Sets the decimal places of linear or angular dimensions.</summary>
        public static bool SetDimensionPrecision(int precision, bool angular)
        {
            if (angular)
                AngularPrecision = precision;
            else
                LinearPrecision = precision;
            return true;
        }
    }
}
