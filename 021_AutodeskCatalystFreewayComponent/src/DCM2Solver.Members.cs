using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIDCM2Solver
{
    public unsafe partial class DCM2Solver
    {
        /// <summary>
        /// Moves the given geometry by translate (towards position) in the solver; changed receives
        /// the geometry the solve moved. Returns false when the solve fails.
        /// </summary>
        private bool Drag(List<SketchGeometry> geomsToDrag, Vector3d translate, Point3d position, List<SketchGeometry> changed)
        {
            return m_pSolveSet->Drag(m_geometries, geomsToDrag, translate, position, changed);
        }

        /// <summary>
        /// Solves the sketch with the dimensions given; changed receives the geometry the solve
        /// moved, overConstrained the geometry in conflict. Returns false when the solve fails.
        /// </summary>
        public bool Solve(List<SketchGeometry> changed, List<SketchGeometry> overConstrained)
        {
            return null != m_pSolveSet && m_pSolveSet->Solve(m_geometries, changed, overConstrained);
        }

        /// <summary>Takes the geometry's present state as the solver's starting state.</summary>
        public void UpdateInitialGeometries(List<SketchGeometry> changed)
        {
            if (null != m_pSolveSet)
            {
                m_pSolveSet->UpdateInitialGeometries(m_geometries, changed);
            }
        }
    }
}
