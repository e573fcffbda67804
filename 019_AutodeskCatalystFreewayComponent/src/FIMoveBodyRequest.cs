/*
 * Moves a set of bodies by a transformation matrix. The constructor rebuilds the base request's
 * body set from the given list, taking each body's tag from its provider information, and stores
 * the matrix. SetTransformationMatrix later replaces the matrix without touching the body set.
 * Dispose adds no cleanup of its own and forwards both paths to the base.
 */
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Properties;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIEntityTracking;
using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.FIFreeformCommonModel;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIMoveBodyRequest : FIMultiBodyModificationRequest
    {
        public FIMoveBodyRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<FreewayBody> gcBodies, Matrix3d transformationMatrix, [MarshalAs(UnmanagedType.U1)] bool bPreview)
            : base(gcDocument, gcComponent, bPreview)
        {
            // Stays false if reading a body's tag or adding it throws; the finally then disposes
            // the base before the exception leaves the constructor.
            bool constructed = false;
            try
            {
                // Clearing first leaves the body set holding just the bodies passed here.
                base.Clear();
                for (int i = 0; i < gcBodies.Count; i++)
                {
                    FreewayBody freewayBody = gcBodies[i];
                    // Each body's ProviderInformation must be a FreewayProviderInformationForBody;
                    // otherwise the as cast gives null and reading mBodyID throws
                    // NullReferenceException.
                    TagIdType gcBodyId = (freewayBody.ProviderInformation as FreewayProviderInformationForBody).mBodyID;
                    this.AddBody(gcBodyId, freewayBody);
                }
                this.mTransformationMatrix = transformationMatrix;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Replaces only the matrix; the body set chosen at construction stays as it is.
        /// </summary>
        public void SetTransformationMatrix(Matrix3d transformationMatrix)
        {
            this.mTransformationMatrix = transformationMatrix;
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (!disposing)
            {
                base.Dispose(false);
                return;
            }
            try
            {
            }
            finally
            {
                base.Dispose(true);
            }
        }
        
        private Matrix3d mTransformationMatrix;
    }
}
