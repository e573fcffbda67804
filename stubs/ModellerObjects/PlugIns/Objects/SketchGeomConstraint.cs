// Stand-in for the modeller's object model: a geometric constraint between sketch geometries.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchGeomConstraint
    {
        public SketchGeomConstraint(Sketch sketch, SketchGeomConstraintType constraintType, List<SketchGeometry> sketchGeoms)
        {
            Sketch = sketch;
            ConstraintType = constraintType;
            SketchGeoms = sketchGeoms;
        }

        public Sketch Sketch { get; private set; }

        public SketchGeomConstraintType ConstraintType { get; private set; }

        public List<SketchGeometry> SketchGeoms { get; private set; }
    }
}
