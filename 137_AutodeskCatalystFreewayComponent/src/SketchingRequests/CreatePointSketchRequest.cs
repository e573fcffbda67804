using System.Linq;

// Catalyst References
using Autodesk.Catalyst.Components.Core.Math;

// Freeway references
using Autodesk.Catalyst.Freeway.PlugIns.Objects;


namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// Places one sketch point at the requested position and records it as an undoable transaction.
    /// </summary>
    public class CreatePointSketchRequest : SketchingRequest
    {
        #region data

        private SketchPoint mPoint;

        #endregion

        #region constructors

        /// <summary>
      /// basic constructor
      /// </summary>
        public CreatePointSketchRequest(SketchRequestData reqData) : base(reqData) { }

        #endregion

        #region Properties

        /// <summary>
        /// Null until Execute has run.
        /// </summary>
        public SketchPoint Point
        {
            get
            {
                return mPoint;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// processes the request
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            // Get the point from the request
            Point3d pos = this.mRequestData.Point;

            // Create the sketch point
            mPoint = new SketchPoint(pos, this.Sketch, true /* is projected */);

            // Add it to the document
            CreatePointsTransaction trans = new CreatePointsTransaction(FreewayDocument, this.mPoint);
        }

        #endregion
    }
}
