using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This class holds the logic for creating Work Points and Work Planes from Axis and Faces
    /// </summary>
    // DE21829    
    public class FIFaceAxisWorkPointRequest : FIWorkGeometryRequest
    {
        // Constructor: Initialize the private members
        public FIFaceAxisWorkPointRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, 
            List<PathedObject> pFaces, List<PathedObject> pPlanes, 
            List<PathedObject> pAxes, List<PathedObject> pSketchLines)
            : base(gcDocument, gcComponent)
        {
            // All four lists are kept by reference, and none of them is checked for null here.
            try
            {
                mFaces = pFaces;
                mPlanes = pPlanes;
                mAxes = pAxes;
                mSketchLines = pSketchLines;
            }
            catch
            {
                // release resources, then pass the failure on
                base.Dispose(true);
                // Rethrowing after disposing the base passes on the original failure.
                throw;
            }
        }        

        #region Dispose()

        /// <summary>
        /// Finalize and dispose of this Command.
        /// </summary>
        /// <param name="disposing">
        /// True to free both managed and unmanged resources, and to reclaim the memory in memory in addition to
        /// the resources.
        /// </param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The finally makes sure the base is disposed even if freeing managed resources
            // throws.
            if (disposing)
            {
                try
                {
                    // free managed resources
                }
                finally
                {
                    // call base last
                    base.Dispose(true);
                }
            }
            else
            {
                // free unmanaged resources only
                base.Dispose( false );
            }
        }
        #endregion

        #region private members 
        /// <summary>
        /// references to the topology objects
        /// </summary>
        private List<PathedObject> mFaces;
        /// <summary>
        /// None of these lists is read anywhere in this class.
        /// </summary>
        private List<PathedObject> mPlanes;
        private List<PathedObject> mAxes;
        private List<PathedObject> mSketchLines;
        #endregion
    }
}
