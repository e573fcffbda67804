// Stand-in for the modeller's object model: a placement of a component, with its name and its
// transform into the parent component; the browser shows it (a browser object).
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayComponentInstance : ComponentInstance, Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserContextForComponentInstance, Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject
    {
        public string FreewayDisplayName { get; set; }

        #region browser
        // the browser shows an instance as a component node: its name, its visibility (the instance's) and
        // what its component holds

        public string FreewayEditableName
        {
            get { return FreewayDisplayName; }
            set { FreewayDisplayName = value; }
        }

        public bool FreewayObjectVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        public void ToggleVisibility()
        {
            FreewayObjectVisible = !FreewayObjectVisible;
        }

        public System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject> BrowseableObjects()
        {
            Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject child = Child as Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject;
            return child == null ? new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject>() : child.BrowseableObjects();
        }

        public Autodesk.Catalyst.Components.Core.Utility.PathedObject GetPathForBrowserNode(Autodesk.Catalyst.Components.Core.Utility.PathedObject browserOccurencePath)
        {
            return browserOccurencePath;
        }

        public System.Collections.Generic.Dictionary<string, string> Info()
        {
            return new System.Collections.Generic.Dictionary<string, string>();
        }

        public Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType BrowserNodeType()
        {
            return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.BrowserNodeType.Component;
        }

        public object BrowserParent()
        {
            return Parent;
        }

        public bool IsGroupNodeEmpty()
        {
            return false;
        }
        #endregion

        /// <summary>Places the instance in its parent (for a preview as well: the preview shows the placement); in a
        /// document the change joins its undo record.</summary>
        public void SetChildToParentTransform(Matrix3d transform, bool preview)
        {
            Matrix3d before = ChildToParentTransform;
            ChildToParentTransform = transform;
            FreewayDocument document = Document as FreewayDocument;
            if (document != null)
                new PlacementTransaction(document, this, before, transform, preview);
        }

        /// <summary>The undo item of a placement: undo gives the instance its placement before.</summary>
        private class PlacementTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
        {
            private readonly FreewayComponentInstance mInstance;
            private readonly Matrix3d mBefore;
            private readonly Matrix3d mAfter;

            public PlacementTransaction(FreewayDocument document, FreewayComponentInstance instance, Matrix3d before, Matrix3d after, bool preview)
                : base(document, preview)
            {
                mInstance = instance;
                mBefore = before;
                mAfter = after;
            }

            public override void Undo()
            {
                mInstance.ChildToParentTransform = mBefore;
            }

            public override void Redo()
            {
                mInstance.ChildToParentTransform = mAfter;
            }
        }

        /// <summary>The material the instance overrides its component's with, or null.</summary>

        public ProteinMaterialResolution ProteinMaterialResolution { get; set; }

        public bool IsGrounded()
        {
            return Grounded;
        }

        /// <summary>Grounds or releases the instance (for a preview as well); with the second flag (callers
        /// pass true) the change joins the document's undo record.</summary>
        public void SetGround(bool ground, bool flag, bool preview)
        {
            bool before = Grounded;
            Grounded = ground;
            FreewayDocument document = Document as FreewayDocument;
            if (flag && before != ground && document != null)
                new GroundTransaction(document, this, ground, preview);
        }

        /// <summary>The undo item of a grounding: undo gives the instance its state before.</summary>
        private class GroundTransaction : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FreewayTransaction
        {
            private readonly FreewayComponentInstance mInstance;
            private readonly bool mGround;

            public GroundTransaction(FreewayDocument document, FreewayComponentInstance instance, bool ground, bool preview)
                : base(document, preview)
            {
                mInstance = instance;
                mGround = ground;
            }

            public override void Undo()
            {
                mInstance.Grounded = !mGround;
            }

            public override void Redo()
            {
                mInstance.Grounded = mGround;
            }
        }

        /// <summary>The occurrence paths of the instance, as its last move found them.</summary>
        public System.Collections.Generic.List<FreewayOccurrencePath> OccPathList { get; set; }
    
        /// <summary>The material (style) the instance shows.</summary>
        public Material Material { get; set; }

        public MaterialResolution MaterialResolution { get; set; }

        public double Opacity { get; set; } = 1.0;
    }
}
