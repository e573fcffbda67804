using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    /// <summary>
    /// Clipping view parameters
    /// </summary>
    public class FrustumSelection : SelectionParameters
    {
        /// <summary>
        /// Constructor with parameters
        /// </summary>
        /// <param name="xFLL"> abscissa of the front lower left point </param>
        /// <param name="yFLL"> the ordinate of the front lower left point </param>
        /// <param name="zFLL"> Applicate of the front lower left point </param>
        /// <param name="xFLR"> abscissa of the front lower right point </param>
        /// <param name="yFLR"> the ordinate of the front lower right point </param>
        /// <param name="zFLR"> Applicate of the front lower right point </param>
        /// <param name="xFUL"> abscissa of the front upper left point </param>
        /// <param name="yFUL"> the ordinate of the front upper left point </param>
        /// <param name="zFUL"> Applicate of the front upper left point </param>
        /// <param name="xFUR"> abscissa of the front upper right point </param>
        /// <param name="yFUR"> the ordinate of the front upper right point </param>
        /// <param name="zFUR"> Applicate of the front upper right point </param>
        /// <param name="xRLL"> abscissa of the rear lower left point </param>
        /// <param name="yRLL"> the ordinate of the rear lower left point </param>
        /// <param name="zRLL"> Applicate of the rear lower left point </param>
        /// <param name="xRLR"> abscissa of the rear lower right point </param>
        /// <param name="yRLR"> the ordinate of the rear lower right point </param>
        /// <param name="zRLR"> Applicate of the rear lower right point </param>
        /// <param name="xRUL"> abscissa of the rear upper left point </param>
        /// <param name="yRUL"> the ordinate of the rear upper left point </param>
        /// <param name="zRUL"> Applicate of the rear upper left point </param>
        /// <param name="xRUR"> abscissa of the rear upper right point </param>
        /// <param name="yRUR"> the ordinate of the rear upper right point </param>
        /// <param name="zRUR"> Applicate of the rear upper right point </param>
        /// <param name="clipFront"> the clipping flag of the front of the volume </param>
        /// <param name="clipRear"> flag for the clipping of the rear of the volume </param>
        unsafe public FrustumSelection(double xFLL, double yFLL, double zFLL, double xFLR, double yFLR, double zFLR,
            double xFUL, double yFUL, double zFUL, double xFUR, double yFUR, double zFUR, double xRLL, double yRLL,
            double zRLL, double xRLR, double yRLR, double zRLR, double xRUL, double yRUL, double zRUL, double xRUR,
            double yRUR, double zRUR, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool clipFront,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool clipRear)
        {
            // The corners are stored in front and rear order, each set lower left, lower right,
            // upper left, then upper right.
            FLLPoint = new LocatorZNet(xFLL, yFLL, zFLL);
            FLRPoint = new LocatorZNet(xFLR, yFLR, zFLR);
            FULPoint = new LocatorZNet(xFUL, yFUL, zFUL);
            FURPoint = new LocatorZNet(xFUR, yFUR, zFUR);
            RLLPoint = new LocatorZNet(xRLL, yRLL, zRLL);
            RLRPoint = new LocatorZNet(xRLR, yRLR, zRLR);
            RULPoint = new LocatorZNet(xRUL, yRUL, zRUL);
            RURPoint = new LocatorZNet(xRUR, yRUR, zRUR);
            ClipFront = clipFront;
            ClipRear = clipRear;

            // The native points and plane coefficients stay empty until native code fills them.
            points = null;
            abcd = null;
            countCheckPlanes = 0;
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        unsafe public FrustumSelection()
        {
            FLLPoint = new LocatorZNet();
            FLRPoint = new LocatorZNet();
            FULPoint = new LocatorZNet();
            FURPoint = new LocatorZNet();
            RLLPoint = new LocatorZNet();
            RLRPoint = new LocatorZNet();
            RULPoint = new LocatorZNet();
            RURPoint = new LocatorZNet();
            // By default both the front and the rear clip are on.
            ClipFront = true;
            ClipRear = true;

            points = null;
            abcd = null;
            countCheckPlanes = 0;
        }
        /// <summary>
        /// Release resources
        /// </summary>
        public override unsafe void Release()
        {
            // These were allocated as arrays, so the array delete is used.
            Module1.delete_vector((void *)points);
            points = null;
            Module1.delete_vector((void *)abcd);
            abcd = null;
            // A zero plane count marks that the planes must be built again before the next check.
            countCheckPlanes = 0;
        }
        /// <summary>
        /// Point of the volume in the front lower left corner
        /// </summary>
        public LocatorZNet FLLPoint;
        /// <summary>
        /// Point of the volume in the front bottom right corner
        /// </summary>
        public LocatorZNet FLRPoint;
        /// <summary>
        /// Point of the volume front upper left corner
        /// </summary>
        public LocatorZNet FULPoint;
        /// <summary>
        /// Point of the volume at the front upper right corner
        /// </summary>
        public LocatorZNet FURPoint;
        /// <summary>
        /// Point of the volume in the back lower left corner
        /// </summary>
        public LocatorZNet RLLPoint;
        /// <summary>
        /// Point of the volume in the back bottom right corner
        /// </summary>
        public LocatorZNet RLRPoint;
        /// <summary>
        /// Point of the volume rear in the upper left corner
        /// </summary>
        public LocatorZNet RULPoint;
        /// <summary>
        /// Point of the volume in the back upper right corner
        /// </summary>
        public LocatorZNet RURPoint;
        /// <summary>
        /// Flag clipping from the front side
        /// </summary>
        public bool ClipFront;
        /// <summary>
        /// Flag clipping from the rear side
        /// </summary>
        public bool ClipRear;

        unsafe private LocatorZ *points;
        private unsafe double *abcd;
        /// <summary>
        /// This counts the planes held in abcd for the point test.
        /// </summary>
        private ulong countCheckPlanes;
    };
}
