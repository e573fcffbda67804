/*
 * Triangle mesh geometry built on BaseMesh. It keeps a TriangleFormat, a two-sided flag and a
 * winding-flip flag beside the base mesh data. Picking, by point or by rectangle, goes through the
 * inherited triangle-mesh helpers, and Accept dispatches to both the visitor-context and
 * geometry-visitor paths. Save writes the base state in a "BaseMesh" scope and then the format,
 * TwoSided and FlipWinding; Load reads them in the same order, and only for version 0.
 */
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Display.Geometry
{
    public class Triangles : BaseMesh, IVisitable, ITriangleMesh
    {
        /// <summary>
        /// This constructor and the activation one leave PickPriority and the format at their
        /// defaults; only the constructors that take a format set PickPriority to 50.
        /// </summary>
        public Triangles(IStorageProvider provider)
            : base( provider )
        {}

        /// <summary>
        /// Used when a mesh is rebuilt from storage; format and flags stay at their defaults until
        /// Load runs.
        /// </summary>
        public Triangles(IRegisteredTypeActivationContext context)
            : base( context )
        { }

        public Triangles(IStorageProvider provider, TriangleFormat eFormat)
            : base(provider)
        {
            meFormat = eFormat;
            PickPriority = 50;
        }

        /// <summary>
        /// The arrays are handed to the base Positions and Indices properties; nPrimitives is the
        /// triangle count the indices describe.
        /// </summary>
        public Triangles(IStorageProvider provider, TriangleFormat eFormat, int nPrimitives, float[] fPositions, int[] nIndices)
            : base(provider)
        {
            meFormat = eFormat;
            PickPriority = 50;
            PrimitiveCount = nPrimitives;
            this.Positions = fPositions;
            this.Indices = nIndices;
        }

        public Triangles(IStorageProvider provider, TriangleFormat eFormat, int nPrimitives, float[] fPositions, float[] fNormals, int[] nIndices)
            : base(provider)
        {
            meFormat = eFormat;
            PickPriority = 50;
            PrimitiveCount = nPrimitives;
            this.Positions = fPositions;
            this.Normals = fNormals;
            this.Indices = nIndices;
        }

        internal override void OnPick( PickContext context )
        {
            // Passes itself, as an ITriangleMesh, to the shared picking routine, which reads the
            // mesh data through that interface.
            PickTriangleMesh( context, this );
        }

        internal override void OnPickByRectangle( PickContext context )
        {
            PickTriangleMeshByRectangle( context, this );
        }

        public TriangleFormat Format { get { return meFormat; } }
        public bool FlipWinding
        {
            get { return mbFlipWinding; }
            set { mbFlipWinding = value; }
        }
        public bool TwoSided{
           get{
                return mbTwoSided;
            }
            set {
                mbTwoSided = value;
            }
        }

        public override void Save(IStorageContext context)
        {
            context.CurrentStream.PushBase("BaseMesh");
            base.Save(context);
            context.CurrentStream.PopBase();
            // The format is stored as a uint and cast back in Load, so saved meshes depend on the
            // enum's numbers staying the same.
            context.CurrentStream.SaveUInt32("TriangleFormat", (uint)meFormat);
            context.CurrentStream.SaveBoolean("TwoSided", mbTwoSided);
            context.CurrentStream.SaveBoolean("FlipWinding", mbFlipWinding);
        }

        public override void Load(IStorageContext context)
        {
            // For any other version nothing is read, not even the base mesh, and the format and
            // flags keep their defaults.
            if ((ulong)0 == context.CurrentObject.StorageObjectVersion)
            {
                context.CurrentStream.PushBase("BaseMesh");
                base.Load(context);
                context.CurrentStream.PopBase();
                uint temp = 0;
                context.CurrentStream.LoadUInt32("TriangleFormat", out temp);
                meFormat = (TriangleFormat)temp;
                context.CurrentStream.LoadBoolean("TwoSided", out mbTwoSided);
                context.CurrentStream.LoadBoolean("FlipWinding", out mbFlipWinding);
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reached only through an IVisitable
        /// reference; the public Accept below serves geometry visitors.
        /// </summary>
        void IVisitable.Accept(VisitorContext context)
        {
            context.VisitThis(this);
        }

        public override void Accept(IGeometryVisitor visitor)
        {
            visitor.Visit(this);
        }

        private TriangleFormat meFormat;
        private bool mbTwoSided;
        private bool mbFlipWinding;
    }
}
