// Stand-in for the modeller's object model: an assembly constraint between two geometries of
// occurrences placed in its parent component; it keeps whether it is valid and suppressed.
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayAssyConstraint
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

        /// <summary>The path of the first geometry's occurrence, as picked.</summary>
        public Autodesk.Catalyst.Components.Core.Utility.PathedObject PathedObjectForSelection1()
        {
            return SetPathFromRootToParent;
        }

        /// <summary>The path of the second geometry's occurrence, as picked.</summary>
        public Autodesk.Catalyst.Components.Core.Utility.PathedObject PathedObjectForSelection2()
        {
            return SetPathFromRootToParent;
        }

        /// <summary>Suppresses the constraint or lifts the suppression.</summary>
        public void SetSuppressed(bool suppressed, bool preview, bool notify)
        {
            mSuppressed = suppressed;
        }
        public object BrowserParent()
        {
            return ParentComponent == null ? null : ParentComponent.AssyConstraints;
        }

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
