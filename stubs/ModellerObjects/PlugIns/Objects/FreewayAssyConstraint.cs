// Stand-in for the modeller's object model: an assembly constraint between two geometries of
// occurrences placed in its parent component; it keeps whether it is valid and suppressed.
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyConstraint : Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserContextForConstraint, Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject
    {
        public enum ConstraintType
        {
            Mate,
            Insert,
            Axis
        }

        private readonly ConstraintType mType;
        private bool mValid = true;
        private bool mSuppressed;

        public FreewayAssyConstraint(IConstrainableEntity trackGeometry1, IConstrainableEntity trackGeometry2, FreewayAssyData assyData, FreewayComponent parentComponent, ConstraintType type = ConstraintType.Mate)
        {
            FreewayTrackGeometry1 = trackGeometry1;
            FreewayTrackGeometry2 = trackGeometry2;
            FreewayAssyData = assyData;
            ParentComponent = parentComponent;
            mType = type;
        }

        public IConstrainableEntity FreewayTrackGeometry1 { get; set; }

        public IConstrainableEntity FreewayTrackGeometry2 { get; set; }

        public FreewayAssyData FreewayAssyData { get; set; }

        public FreewayComponent ParentComponent { get; set; }

        /// <summary>Pasted instances that stand for the originals while the selection paths are worked out (original, copy).</summary>
        public System.Collections.Generic.Dictionary<Autodesk.Catalyst.Components.Model.Objects.ComponentInstance, Autodesk.Catalyst.Components.Model.Objects.ComponentInstance> ReorderedPairs { get; set; }

        /// <summary>Whether the constraint is shown (in the model and the browser).</summary>
        public bool FreewayObjectVisible { get; set; } = true;

        /// <summary>Whether the solve places the geometries at the points they were picked at.</summary>
        public bool UsePickPoints { get; set; }

        public ConstraintType GetConstraintType()
        {
            return mType;
        }

        public bool GetValidity()
        {
            return mValid;
        }

        /// <summary>Marks the constraint valid or not (for a preview as well).</summary>
        public void SetValidity(bool valid, bool preview, bool notify)
        {
            mValid = valid;
        }

        public bool IsSuppressed()
        {
            return mSuppressed;
        }
    
        /// <summary>The path from the root to the constraint's parent component.</summary>
        public FreewayOccurrencePath SetPathFromRootToParent { get; set; }

        Autodesk.Catalyst.Components.Core.Utility.PathedObject Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserContextForConstraint.SetPathFromRootToParent
        {
            set { SetPathFromRootToParent = value == null ? null : new FreewayOccurrencePath(value); }
        }

        /// <summary>The path of the first geometry, as picked: the path to the parent, the geometry's occurrence
        /// under it (unless that already runs from the root) and the geometry.</summary>
        public Autodesk.Catalyst.Components.Core.Utility.PathedObject PathedObjectForSelection1()
        {
            return PathedObjectForSelection(FreewayTrackGeometry1);
        }

        /// <summary>The path of the second geometry, as picked (as the first's).</summary>
        public Autodesk.Catalyst.Components.Core.Utility.PathedObject PathedObjectForSelection2()
        {
            return PathedObjectForSelection(FreewayTrackGeometry2);
        }

        private Autodesk.Catalyst.Components.Core.Utility.PathedObject PathedObjectForSelection(IConstrainableEntity geometry)
        {
            Autodesk.Catalyst.Components.Core.Utility.PathedObject path = new Autodesk.Catalyst.Components.Core.Utility.PathedObject();
            if (geometry.OccurrencePath == null || !geometry.OccurrencePath.BeginsWith(SetPathFromRootToParent))
                path.Copy(SetPathFromRootToParent);
            if (geometry.OccurrencePath != null)
                foreach (object item in geometry.OccurrencePath)
                    path.Push(item);
            object entity = geometry.GetConstrainableEntity();
            if (entity != null && path.Target != entity)
                path.Push(entity);
            return path;
        }

        /// <summary>Suppresses the constraint or lifts the suppression; when notified, the change joins the document's undo record
        /// and is told as the constraint modified (the browser draws its icon again).</summary>
        public void SetSuppressed(bool suppressed, bool notify, bool preview)
        {
            bool before = mSuppressed;
            mSuppressed = suppressed;
            FreewayDocument document = ParentComponent == null ? null : ParentComponent.Document as FreewayDocument;
            if (notify && before != suppressed && document != null)
                new SuppressTransaction(document, this, suppressed, preview);
            if (notify && ParentComponent != null)
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectModifiedEvent(ParentComponent.Document, this, null);
        }

        /// <summary>The undo item of a suppression: undo gives the constraint its state before; each is told as the constraint modified.</summary>
        private class SuppressTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
        {
            private readonly FreewayAssyConstraint mConstraint;
            private readonly bool mSuppressed;

            public SuppressTransaction(FreewayDocument document, FreewayAssyConstraint constraint, bool suppressed, bool preview)
                : base(document, preview)
            {
                mConstraint = constraint;
                mSuppressed = suppressed;
            }

            public override void Undo()
            {
                mConstraint.mSuppressed = !mSuppressed;
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectModifiedEvent(FreewayDoc, mConstraint, null);
            }

            public override void Redo()
            {
                mConstraint.mSuppressed = mSuppressed;
                Autodesk.Catalyst.Freeway.PlugIns.Events.ObjectEvents.FireObjectModifiedEvent(FreewayDoc, mConstraint, null);
            }
        }

        public object BrowserParent()
        {
            return ParentComponent == null ? null : ParentComponent.AssyConstraints;
        }

        #region browser: the constraint's node (no children; its type as its info line)
        public string FreewayEditableName
        {
            get { return FreewayDisplayName; }
            set { FreewayDisplayName = value; }
        }

        public void ToggleVisibility()
        {
            FreewayObjectVisible = !FreewayObjectVisible;
        }

        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject> BrowseableObjects()
        {
            return new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject>();
        }

        /// <summary>The path of the constraint: the occurrence path of its node, then the constraint.</summary>
        public Autodesk.Catalyst.Components.Core.Utility.PathedObject GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath)
        {
            Autodesk.Catalyst.Components.Core.Utility.PathedObject path = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(browserOccurencePath);
            path.Push(this);
            return path;
        }

        /// <summary>The constraint's type, as its settings' kind gives it (an align's sense tells mate from flush).</summary>
        public System.Collections.Generic.Dictionary<string, string> Info()
        {
            System.Collections.Generic.Dictionary<string, string> info = new System.Collections.Generic.Dictionary<string, string>();
            if (FreewayAssyData is FreewayAssyAlignData)
                info["Type"] = FreewayAssyData.AssySense == FreewayAssyData.AssySenseType.Mate ? Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_CONSTRAINT_TYPE_ALIGN_MATE : Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_CONSTRAINT_TYPE_ALIGN_FLUSH;
            else if (FreewayAssyData is FreewayAssyAngleData)
                info["Type"] = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_CONSTRAINT_TYPE_ANGLE;
            else if (FreewayAssyData is FreewayAssyCenterData)
                info["Type"] = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_CONSTRAINT_TYPE_CENTER;
            else if (FreewayAssyData is FreewayAssyTangentData)
                info["Type"] = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_CONSTRAINT_TYPE_TANGENT;
            return info;
        }

        public Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType BrowserNodeType()
        {
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.AssyConstraint;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }
        #endregion

        /// <summary>The constraint's identity; a copy that keeps it stands for the same constraint.</summary>
        public int ID { get; set; }

        /// <summary>Re-derives the type from the geometries (the host's work; the stand-in keeps the type it was made with).</summary>
        public void SetConstraintType()
        {
        }

        /// <summary>The constraint's name in the browser.</summary>
        public string FreewayDisplayName { get; set; }

        /// <summary>Whether the constraint is only a preview of a command (not kept).</summary>
        public bool Temporary { get; private set; }

        public bool MarkTemporary
        {
            set { Temporary = value; }
        }
    }
}
