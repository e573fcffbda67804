// Stand-in for the modeller's object model: a geometric constraint between sketch geometries.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Controls.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchGeomConstraint
    {
        private static readonly Dictionary<int, SketchGeomConstraint> sConstraintsByHashCode = new Dictionary<int, SketchGeomConstraint>();

        /// <summary>The menu buttons offered for the constraints, keyed by the constraint's hash code as text.</summary>
        public static readonly Dictionary<string, RibbonControlButton> gRibbonBtnsDictForConstraints = new Dictionary<string, RibbonControlButton>();

        public SketchGeomConstraint(Sketch sketch, SketchGeomConstraintType constraintType, List<SketchGeometry> sketchGeoms)
        {
            Sketch = sketch;
            ConstraintType = constraintType;
            SketchGeoms = sketchGeoms;
            sConstraintsByHashCode[GetHashCode()] = this;
        }

        public SketchGeomConstraint(Sketch sketch, SketchGeomConstraintType constraintType, List<SketchGeometry> sketchGeoms, bool ignoreOverConstrainedCheck)
            : this(sketch, constraintType, sketchGeoms)
        {
            IgnoreOverConstrainedCheck = ignoreOverConstrainedCheck;
        }

        /// <summary>The constraint of this hash code, or null.</summary>
        public static SketchGeomConstraint GetConstraintFromHashCode(int hashCode)
        {
            SketchGeomConstraint constraint;
            sConstraintsByHashCode.TryGetValue(hashCode, out constraint);
            return constraint;
        }

        /// <summary>
        /// The constraints the solver could add between the selected sketch geometries; the solver is
        /// not in the stand-in, so none are offered.
        /// </summary>
        public static List<SketchGeomConstraintType> GetPotentialConstraintsForCurSelection()
        {
            return new List<SketchGeomConstraintType>();
        }

        public Sketch Sketch { get; private set; }

        public SketchGeomConstraintType ConstraintType { get; private set; }

        public List<SketchGeometry> SketchGeoms { get; private set; }

        /// <summary>Added without checking whether it over-constrains the sketch.</summary>
        public bool IgnoreOverConstrainedCheck { get; set; }
    }
}
