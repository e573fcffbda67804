// Stand-in for the modeller's object model: the grid drawn in a sketch's plane.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchGrid : SketchGridObject
    {
        private readonly Sketch mSketch;

        public SketchGrid(Sketch sketch)
        {
            mSketch = sketch;
        }

        /// <summary>The sketch's plane: through the frame's origin, normal to its z axis.</summary>
        public Plane SketchPlane
        {
            get { return new Plane(mSketch.Transform.getTranslation(), mSketch.Transform.getAxis(0), mSketch.Transform.getAxis(1)); }
        }

        /// <summary>Along the sketch's x axis from its origin, one grid spacing a glyph.</summary>
        public override Point3d Glyph3DPositionForIndex(int index)
        {
            return mSketch.Transform.getTranslation() + mSketch.Transform.getAxis(0) * (Spacing * index);
        }
    }
}
