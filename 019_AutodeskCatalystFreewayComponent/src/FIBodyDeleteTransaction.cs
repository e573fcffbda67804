/*
 * Records the removal of a list of bodies from one component so that it can be reversed. Redo
 * removes each listed body from the component's Bodies collection. Undo adds each body back and
 * restores the surface group and name recorded for it, looked up by the body ID held in its
 * provider information. Both maps must be set through SetBodyToGroupMap and SetBodyToNameMap
 * before Undo runs, because Undo reads them without a null check.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;

using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    internal class FIBodyDeleteTransaction : FIFreewayTransaction
    {
        private List<FreewayBody> mgcFreewayBodies;
        private FreewayComponent mgcComponent;
        private Dictionary<TagIdType, FreewaySurfaceGroup> mgcBodyToGroupMap;
        private Dictionary<TagIdType, String> mgcBodyToNameMap;
        
        public FIBodyDeleteTransaction(FreewayDocument gcDocument, FreewayComponent gcComponent, List<FreewayBody> gcFreewayBodies, bool bForPreview)
            : base(gcDocument, bForPreview)
        {
            mgcFreewayBodies = gcFreewayBodies;
            mgcComponent = gcComponent;
        }
        
        public void SetBodyToGroupMap( Dictionary<TagIdType, FreewaySurfaceGroup> gcBodyToGroupMap )
        {
            mgcBodyToGroupMap = gcBodyToGroupMap;
        }
        
        public void SetBodyToNameMap( Dictionary<TagIdType, string> gcBodyToNameMap )
        {
            mgcBodyToNameMap = gcBodyToNameMap;
        }
        
        public override void Undo()
        {
            FreewayBody gcFreewayBody;
            for (int i = 0; i < mgcFreewayBodies.Count; i++)
            {
                gcFreewayBody = mgcFreewayBodies[i];
                // The cast requires every listed body to carry FreewayProviderInformationForBody;
                // any other provider type throws InvalidCastException here.
                FreewayProviderInformationForBody gcProviderInfoForBody = (FreewayProviderInformationForBody)gcFreewayBody.ProviderInformation;
                
                FreewaySurfaceGroup gcSurfaceGroup = null;
                // A body with no entry in the group map keeps whatever Group it already holds. The
                // group is assigned before the body rejoins the component.
                if ( mgcBodyToGroupMap.TryGetValue(gcProviderInfoForBody.mBodyID, out gcSurfaceGroup ) )
                    gcFreewayBody.Group = gcSurfaceGroup;
                
                mgcComponent.Bodies.Add(gcFreewayBody);
                
                String gcName = null;
                // The name is restored only after the body is back in the component, and only when
                // the name map has an entry for its ID.
                if ( mgcBodyToNameMap.TryGetValue(gcProviderInfoForBody.mBodyID, out gcName ) )
                    gcFreewayBody.FreewayName = gcName;
            }
        }

        public override void Redo()
        {
            for (int i = 0; i < mgcFreewayBodies.Count; i++)
            {
                FreewayBody gcFreewayBody = mgcFreewayBodies[i];
                mgcComponent.Bodies.Remove(gcFreewayBody);
            }
        }
    }
}
#pragma warning restore 1591
