using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Body;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    // Request to flip the ground states of sketch entities
    public class GroundSketchGeometryRequest : Autodesk.Catalyst.Freeway.Components.FreewayFramework.Request
    {
        private FreewayDocument mDocument;
        private List<SketchGeometry> mGeoms;
        private Sketch mActiveSketch; 

        public GroundSketchGeometryRequest(FreewayDocument document, Sketch skt)
        {
            mDocument = document;
            mActiveSketch = skt;
        }

        public FreewayDocument FreewayDocument
        {
            get { return mDocument; }
        }

        public List<SketchGeometry> Geometries
        {
            set { mGeoms = value; }
        }

        public override void Execute(ref FreewayStatus status)
        {
            // A single entity is always toggled.
            if (mGeoms.Count == 1)
            {
                // The ground state here is the IsProjected flag.
                mGeoms[0].IsProjected = !mGeoms[0].IsProjected;
                mActiveSketch.FireUpdatedEvent(this);
                new FlipSketchGeometryGroundTransaction(FreewayDocument, mGeoms);
            }
            else if (mGeoms.Count > 1)
            {
                // Building new grounds list just for the flipped ones, 
                // We do not want to flip grounds of all selected geoms
                List<SketchGeometry> newGeoms = new List<SketchGeometry>();
                int projectionCount = 0;

                foreach (SketchGeometry geom in mGeoms)
                {
                    if (geom.IsProjected)
                    {
                        projectionCount++;
                    }
                }

                // Mixed selections resolve to ungrounding: if any entity is grounded, all become
                // ungrounded; only if none are grounded do all become grounded.
                if (projectionCount > 0)
                {
                    // If there is any projected geometry, make them unprojected and put them in the new list
                    foreach (SketchGeometry geom in mGeoms)
                    {
                        if (geom.IsProjected)
                        {
                            // Only entities whose state really changes are recorded, so undo does
                            // not touch the others.
                            newGeoms.Add(geom);
                        }
                        geom.IsProjected = false;
                    }
                }

                if (projectionCount == 0)
                {
                    // If there is no projected geometry at all, make them all projected and put them in the new list
                    foreach (SketchGeometry geom in mGeoms)
                    {
                        if (!geom.IsProjected)
                        {
                            newGeoms.Add(geom);
                        }
                        geom.IsProjected = true;
                    }
                }

                // Refresh the geometry display
                mActiveSketch.FireUpdatedEvent(this);

                if (newGeoms.Count > 0)
                {
                    new FlipSketchGeometryGroundTransaction(FreewayDocument, newGeoms);
                }
            }
        }

        public override void PreExecute()
        {
        }

        public override void PostExecute(ref FreewayStatus status)
        {
        }

        /// <summary>
        /// Updates the display node's graphics before drawing so the new ground state shows.
        /// </summary>
        public override void UpdateUI(FreewayStatus status)
        {
            if (mActiveSketch != null)
            {
                // Force to update the display node
                TypedPathedObject<IDisplayNode, IDisplayNode> tpo = new TypedPathedObject<IDisplayNode, IDisplayNode>(mActiveSketch);
                DisplayNodeGraphicsFactoryUpdateRequest r = new DisplayNodeGraphicsFactoryUpdateRequest(tpo);
                tpo.Object.GraphicsFactory.Update(r);
            }

            // This overrides that of the base class since we do not want to draw during preexecute
            mDocument.Draw();
        }
    }
}
