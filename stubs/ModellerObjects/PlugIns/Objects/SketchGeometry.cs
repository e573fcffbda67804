// Stand-in for the modeller's object model: base of every sketch point and curve.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public abstract class SketchGeometry : Autodesk.Catalyst.Components.Interfaces.Storage.IStorageObject
    {
        /// <summary>The sketch the point or curve was made in.</summary>
        public Sketch Sketch { get; set; }

        /// <summary>Projected from model geometry rather than drawn; projected geometry is held in place.</summary>
        public bool IsProjected { get; set; }

        /// <summary>The axis-aligned box around the geometry, moved by the matrix.</summary>
        public BoundBlock3d GetOrthoBoundingBlock(Matrix3d matrix)
        {
            BoundBlock3d block = new BoundBlock3d();
            SketchPoint point = this as SketchPoint;
            if (point != null)
                block.orthoExtend(matrix * point.Point);
            SketchCurve curve = this as SketchCurve;
            if (curve != null && curve.Curve3d != null)
                block.orthoExtend(((Curve3d)curve.Curve3d.transformBy(matrix)).boundBlock());
            return block;
        }
    
        public Autodesk.Catalyst.Components.Interfaces.Storage.IStorageProvider StorageProvider { get; set; }

        /// <summary>Sketch geometry is saved with its sketch; nothing of its own is written here.</summary>
        public void Save(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
        }

        public void Load(Autodesk.Catalyst.Components.Interfaces.Storage.IStorageContext context)
        {
        }
    }
}
