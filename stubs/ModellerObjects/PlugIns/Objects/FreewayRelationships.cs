// Stand-in for the modeller's object model: the assembly relationships of a component.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayRelationships : System.Collections.IEnumerable
    {
        private readonly List<object> mRelationships = new List<object>();

        public int Count
        {
            get { return mRelationships.Count; }
        }

        /// <summary>Adds the relationship, which gets this list as its parent.</summary>
        public void Add(FreewayRelationship relationship)
        {
            mRelationships.Add(relationship);
            relationship.Parent = this;
        }

        /// <summary>Removes the relationship; it keeps its parent.</summary>
        public bool Remove(FreewayRelationship relationship)
        {
            return mRelationships.Remove(relationship);
        }
    
        /// <summary>Refreshes the relationships' nodes in the browser (the host's tree; none here).</summary>
        public void UpdateBrowser(bool expand)
        {
        }
    
        public System.Collections.IEnumerator GetEnumerator()
        {
            return mRelationships.GetEnumerator();
        }

        /// <summary>The relationships whose entities no longer exist (checked by the kernel; none here).</summary>
        public List<FreewayRelationship> InvalidRelationships()
        {
            return new List<FreewayRelationship>();
        }

        // The Add* methods make a relationship of the kind on the given entities and add it.

        public FreewayCoplanarRelationship AddCoplanar(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faces, double offset)
        {
            FreewayCoplanarRelationship relationship = new FreewayCoplanarRelationship();
            relationship.Entities.AddRange(faces);
            relationship.Offset = offset;
            Add(relationship);
            return relationship;
        }

        public FreewayPerpendicularRelationship AddPerpendicular(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faces, double angle)
        {
            FreewayPerpendicularRelationship relationship = new FreewayPerpendicularRelationship();
            relationship.Entities.AddRange(faces);
            relationship.Angle = angle;
            Add(relationship);
            return relationship;
        }

        public FreewayParallelRelationship AddParallel(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faces)
        {
            FreewayParallelRelationship relationship = new FreewayParallelRelationship();
            relationship.Entities.AddRange(faces);
            Add(relationship);
            return relationship;
        }

        public FreewayConcentricRelationship AddConcentric(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> faces)
        {
            FreewayConcentricRelationship relationship = new FreewayConcentricRelationship();
            relationship.Entities.AddRange(faces);
            Add(relationship);
            return relationship;
        }

        public FreewayCylCylDistanceRelationship AddCylCylDistance(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> edges, double distance)
        {
            FreewayCylCylDistanceRelationship relationship = new FreewayCylCylDistanceRelationship();
            relationship.Entities.AddRange(edges);
            relationship.Distance = distance;
            Add(relationship);
            return relationship;
        }

        public FreewayCylCylHeightRelationship AddCylCylHeight(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> edges, double height)
        {
            FreewayCylCylHeightRelationship relationship = new FreewayCylCylHeightRelationship();
            relationship.Entities.AddRange(edges);
            relationship.Height = height;
            Add(relationship);
            return relationship;
        }

        public FreewayCylCylRadialDistanceRelationship AddCylCylRadialDistance(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> edges, double distance)
        {
            FreewayCylCylRadialDistanceRelationship relationship = new FreewayCylCylRadialDistanceRelationship();
            relationship.Entities.AddRange(edges);
            relationship.Distance = distance;
            Add(relationship);
            return relationship;
        }

        public FreewayCylRadiusRelationship AddCylRadius(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType edge, double size, bool isRadius)
        {
            FreewayCylRadiusRelationship relationship = new FreewayCylRadiusRelationship();
            relationship.Entities.Add(edge);
            relationship.IsRadius = isRadius;
            relationship.Size = size;
            Add(relationship);
            return relationship;
        }

        public FreewayLinearEdgeCylDistanceRelationship AddLinearEdgeCylDistance(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> edges, double distance)
        {
            FreewayLinearEdgeCylDistanceRelationship relationship = new FreewayLinearEdgeCylDistanceRelationship();
            relationship.Entities.AddRange(edges);
            relationship.Distance = distance;
            Add(relationship);
            return relationship;
        }

        public FreewayLinearEdgeEdgeAngleRelationship AddLinearEdgeEdgeAngle(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> edges, double angle)
        {
            FreewayLinearEdgeEdgeAngleRelationship relationship = new FreewayLinearEdgeEdgeAngleRelationship();
            relationship.Entities.AddRange(edges);
            relationship.Angle = angle;
            Add(relationship);
            return relationship;
        }

        public FreewayLinearEdgeLengthRelationship AddLinearEdgeLength(Autodesk.Catalyst.Freeway.Components.FITag.TagIdType edge, double length)
        {
            FreewayLinearEdgeLengthRelationship relationship = new FreewayLinearEdgeLengthRelationship();
            relationship.Entities.Add(edge);
            relationship.Length = length;
            Add(relationship);
            return relationship;
        }

        public FreewayTwoLinearEdgesParallelDistanceRelationship AddTwoLinearEdgesParallelDistance(System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> edges, double distance)
        {
            FreewayTwoLinearEdgesParallelDistanceRelationship relationship = new FreewayTwoLinearEdgesParallelDistanceRelationship();
            relationship.Entities.AddRange(edges);
            relationship.Distance = distance;
            Add(relationship);
            return relationship;
        }
    }
}
