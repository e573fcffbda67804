/*
 * Body-creation request that keeps a raw pointer to a native FTComponentDefinition alongside the
 * state of its FIBodyCreationRequest base. The constructor casts the untyped pointer and stores
 * it, and the field is protected so subclasses read it directly. Dispose adds no cleanup of its
 * own, so this class never frees the definition; whoever supplies it must keep it valid while the
 * request uses it.
 */
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.Components.Application;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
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
    public class FIImportedBodiesCreationRequest : FIBodyCreationRequest
    {
        public unsafe FIImportedBodiesCreationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, void* pFTCompDef, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            // Stays false only if the cast or store throws; the finally then disposes the base
            // before the exception leaves the constructor.
            bool constructed = false;
            try
            {
                this.m_pFTCompDef = (global::FTComponentDefinition*)pFTCompDef;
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
        
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A finalizer-style call forwards straight to the base; on the disposing path the try
            // is empty, so base.Dispose(true) is the only step.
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
        
        protected unsafe global::FTComponentDefinition* m_pFTCompDef;
    }
}
