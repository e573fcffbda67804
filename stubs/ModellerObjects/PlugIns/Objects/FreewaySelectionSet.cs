// Stand-in for the modeller's object model: a selection set that keeps, with each selected path,
// the display pick it was made from (none for a selection typed in or made in the browser).
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewaySelectionSet : Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.SelectionSet.FreewaySelectionSet
    {
        private readonly Dictionary<PathedObject, PickItem> mPickItems = new Dictionary<PathedObject, PickItem>();

        /// <summary>The set's name (FreewaySelectionManager names the default set).</summary>
        public string SelSetName { get; set; } = FreewaySelectionManager.DEFAULT_SELECTION_SET;

        /// <summary>The index-th selected path.</summary>
        public PathedObject this[int index]
        {
            get { return System.Linq.Enumerable.ElementAt(this, index); }
        }

        /// <summary>Raised when a pick is put into the set with where it was picked (a selection state reports it).</summary>
        public event System.Action<PathedObject> PickAdded;

        public void Add(PathedObject selection, PickItem pickItem)
        {
            Add(selection);
            if (pickItem != null)
                mPickItems[selection] = pickItem;
            if (PickAdded != null)
                PickAdded(selection);
        }

        /// <summary>The pick the selection was made from, or null.</summary>
        public PickItem GetPickItem(PathedObject selection)
        {
            PickItem pickItem;
            return selection != null && mPickItems.TryGetValue(selection, out pickItem) ? pickItem : null;
        }

        /// <summary>A pick on the selected entity for a selection without one: a point of the entity in its
        /// component (a work point's, plane's or axis's own point, the start of an edge's curve, the middle of a
        /// face's first triangle, facing as its corners turn; else the origin, facing +Z), and as placed
        /// through the path's instances.</summary>
        public static PickItem GenerateRandomPickItemOnEntity(PathedObject selection)
        {
            object entity = selection.Object;
            Autodesk.Catalyst.Components.Core.Math.Point3d point = entity is WorkPoint workPoint ? workPoint.Location
                : entity is WorkPlane workPlane && workPlane.Location != null ? workPlane.Location.pointOnPlane
                : entity is WorkAxis workAxis && workAxis.Location != null ? workAxis.Location.pointOnLine
                : Autodesk.Catalyst.Components.Core.Math.Point3d.kOrigin;
            Autodesk.Catalyst.Components.Core.Math.Vector3d normal = Autodesk.Catalyst.Components.Core.Math.Vector3d.kAxisZ;
            if (entity is Autodesk.Catalyst.Components.Body.Objects.Line edge && edge.Curve != null)
                edge.Curve.hasStartPoint(ref point);
            Autodesk.Catalyst.Components.Body.Objects.Mesh face = entity as Autodesk.Catalyst.Components.Body.Objects.Mesh;
            int[] triangle = face == null || face.Payload == null || !face.Payload.HasCoordinates ? null : face.PayloadIndicesArray;
            if (triangle != null && triangle.Length >= 3)
            {
                List<Autodesk.Catalyst.Components.Core.Math.Point3f> corners = face.Payload.Coordinates;
                Autodesk.Catalyst.Components.Core.Math.Point3d a = (Autodesk.Catalyst.Components.Core.Math.Point3d)corners[triangle[0]];
                Autodesk.Catalyst.Components.Core.Math.Vector3d ab = (Autodesk.Catalyst.Components.Core.Math.Point3d)corners[triangle[1]] - a;
                Autodesk.Catalyst.Components.Core.Math.Vector3d ac = (Autodesk.Catalyst.Components.Core.Math.Point3d)corners[triangle[2]] - a;
                point = a + (ab + ac) / 3;
                normal = ab.crossProduct(ac).normal();
            }
            Autodesk.Catalyst.Components.Core.Math.Matrix3d placed = new FreewayOccurrencePath(selection).NetTransformation;
            PickItem pickItem = new PickItem();
            pickItem.Point = point;
            pickItem.PointWorld = placed * point;
            pickItem.Normal = normal;
            pickItem.NormalWorld = placed * normal;
            return pickItem;
        }

        /// <summary>The selected path with the same objects as the given one, or null.</summary>
        public PathedObject GetEquivalentInSelectionSet(PathedObject pathedObject)
        {
            foreach (PathedObject selection in this)
                if (System.Linq.Enumerable.SequenceEqual(selection.ToArray(), pathedObject.ToArray()))
                    return selection;
            return null;
        }

        public FreewaySelectionSet()
        {
        }

        /// <summary>A named selection set of the document.</summary>
        public FreewaySelectionSet(Autodesk.Catalyst.Components.Framework.Objects.Application application, FreewayDocument document, string name)
        {
            SelSetName = name;
        }

        /// <summary>Brings the selected vertices up to date after their bodies moved (the stand-in
        /// keeps no vertex positions).</summary>
        public void UpdateVertexSelection()
        {
        }

        /// <summary>The number of picked items in the set.</summary>
        public int PickItemsCount
        {
            get { return Count; }
        }
    }
}
