// Stand-in for the modeller's object model: the modeller's clipboard, which its application makes.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard
{
    public class FreewayClipboard : Autodesk.Catalyst.Components.Framework.Objects.Clipboard
    {
        public FreewayClipboard(Application application)
            : base(application)
        {
        }

        /// <summary>The document the objects are copied from.</summary>
        public new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument SourceDocument
        {
            get { return base.SourceDocument as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument; }
            set { base.SourceDocument = value; }
        }

        private System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject> mSeedObjects = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();

        /// <summary>The paths of the objects copied (an empty list when none); they were cut (IsCut) when they are the
        /// cut objects, else the clipboard holds no cut objects.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject> SeedObjects
        {
            get { return mSeedObjects; }
            set
            {
                mSeedObjects = value ?? new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();
                IsCut = value != null && value == mCutObjects;
                if (!IsCut)
                    mCutObjects = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();
            }
        }

        /// <summary>Whether a feature's node was copied (not objects).</summary>
        public bool IsCopyFeatureNode { get; set; }

        public override void Clear()
        {
            SourceDocument = null;
            CutObjects = null;
        }
    
        /// <summary>What kind of objects the clipboard holds. The parts name one kind by several
        /// spellings (137's copy request the k-names, the paste side the others): those are the same
        /// values, so a body copied is the body pasted.</summary>
        public enum ClipboardContentType
        {
            None,
            Body,
            ComponentInstance,
            Sketch,
            Mesh,
            FaceSetCache,
            kComponentDef,
            kModel = Body,
            kComponentOcc = ComponentInstance,
            kFaceSet = FaceSetCache,
            kDetails = Sketch,
            SketchGeometryClipboard = Sketch,
            CopyComponent = ComponentInstance,
            COMPONENT_INSTANCE = ComponentInstance,
            FaceSet = FaceSetCache,
        }

        /// <summary>The kind of body copied faces came from.</summary>
        public enum FaceSetContentSourceBodyType
        {
            Solid,
            Surface,
        }

        private ClipboardContentType? mContentType;

        /// <summary>The kind set, else the kind of the first seed object (a mesh, a body, a component
        /// instance, sketch geometry or a face, whose copy is a face set).</summary>
        public ClipboardContentType ContentType
        {
            get
            {
                if (mContentType.HasValue || SeedObjects == null || SeedObjects.Count == 0)
                    return mContentType.GetValueOrDefault();
                object seed = SeedObjects[0].Object;
                if (seed is Autodesk.Catalyst.Components.Body.Objects.MeshBody)
                    return ClipboardContentType.Mesh;
                if (seed is Autodesk.Catalyst.Components.Body.Objects.Body)
                    return ClipboardContentType.Body;
                if (seed is Autodesk.Catalyst.Components.Model.Objects.ComponentInstance)
                    return ClipboardContentType.ComponentInstance;
                if (seed is Autodesk.Catalyst.Freeway.PlugIns.Objects.SketchGeometry)
                    return ClipboardContentType.Sketch;
                if (seed is Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayFace)
                    return ClipboardContentType.FaceSetCache;
                return mContentType.GetValueOrDefault();
            }
            set { mContentType = value; }
        }

        public FaceSetContentSourceBodyType FaceSetSourceBodyType { get; set; }

        /// <summary>The copies made of the seed objects by the last paste.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject> ClonedObjects { get; set; } = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject>();

        private System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject> mCutObjects = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();

        /// <summary>The paths of the objects cut (removed when pasted; an empty list when none): they are the seed
        /// objects too.</summary>
        public System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Utility.PathedObject> CutObjects
        {
            get { return mCutObjects; }
            set { mCutObjects = value; SeedObjects = value; }
        }

        /// <summary>The objects were cut to be dragged elsewhere.</summary>
        public bool CutForDrag { get; set; }

        /// <summary>Whether the clipboard holds objects of the kind.</summary>
        public bool HasContent(ClipboardContentType type)
        {
            return SeedObjects != null && SeedObjects.Count > 0 && ContentType == type;
        }

        /// <summary>How many of the objects held are solid bodies.</summary>
        public int GetSeedSolidBodyCount()
        {
            int count = 0;
            if (SeedObjects != null)
            {
                foreach (Autodesk.Catalyst.Components.Core.Utility.PathedObject seed in SeedObjects)
                {
                    Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody body = seed.Object as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody;
                    if (body != null && !body.IsSurface())
                        count++;
                }
            }
            return count;
        }

        public bool HasSolidBody
        {
            get { return GetSeedSolidBodyCount() > 0; }
        }

        /// <summary>Whether a body held is a surface body.</summary>
        public bool HasSurfaceBody
        {
            get
            {
                return SeedObjects != null && SeedObjects.Exists(seed =>
                    seed.Object is Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody && ((Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody)seed.Object).IsSurface());
            }
        }

        public bool IsFaceSetContentSourceBodySolid
        {
            get { return FaceSetSourceBodyType == FaceSetContentSourceBodyType.Solid; }
        }
    }
}
