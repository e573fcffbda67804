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

        public void Add(PathedObject selection, PickItem pickItem)
        {
            Add(selection);
            if (pickItem != null)
                mPickItems[selection] = pickItem;
        }

        /// <summary>The pick the selection was made from, or null.</summary>
        public PickItem GetPickItem(PathedObject selection)
        {
            PickItem pickItem;
            return selection != null && mPickItems.TryGetValue(selection, out pickItem) ? pickItem : null;
        }

        /// <summary>A pick on the selected entity for a selection without one: a point of the entity as
        /// placed (a work point's, plane's or axis's own point, else its occurrence's origin, through the
        /// path's instances), facing +Z (the stand-in has no geometry to sample).</summary>
        public static PickItem GenerateRandomPickItemOnEntity(PathedObject selection)
        {
            object entity = selection.Object;
            Autodesk.Catalyst.Components.Core.Math.Point3d point = entity is WorkPoint workPoint ? workPoint.Location
                : entity is WorkPlane workPlane && workPlane.Location != null ? workPlane.Location.pointOnPlane
                : entity is WorkAxis workAxis && workAxis.Location != null ? workAxis.Location.pointOnLine
                : Autodesk.Catalyst.Components.Core.Math.Point3d.kOrigin;
            PickItem pickItem = new PickItem();
            pickItem.PointWorld = new FreewayOccurrencePath(selection).NetTransformation * point;
            pickItem.NormalWorld = Autodesk.Catalyst.Components.Core.Math.Vector3d.kAxisZ;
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
