using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This class holds the logic for Faces based Workpoint creation.
    /// </summary>
    // DE21452
    public class FICenterPointWorkPointRequest : FIWorkGeometryRequest
    {
        // Constructor: Initialize the private members
        public FICenterPointWorkPointRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, 
            List<PathedObject> pEdges, List<PathedObject> pFaces)
            : base(gcDocument, gcComponent)
        {
            // Both lists are kept by reference, and neither is checked for null.
            try
            {
                mEdges = pEdges;
                mFaces = pFaces;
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
            // Dispose(false) from the finalizer passes only unmanaged cleanup on to the base.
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
                base.Dispose(false);
            }
        }
        #endregion

        #region private members 
        /// <summary>
        /// references to the topology objects
        /// </summary>
        private List<PathedObject> mEdges;
        /// <summary>
        /// Neither list is read anywhere in this class.
        /// </summary>
        private List<PathedObject> mFaces;
        #endregion
    }
}
