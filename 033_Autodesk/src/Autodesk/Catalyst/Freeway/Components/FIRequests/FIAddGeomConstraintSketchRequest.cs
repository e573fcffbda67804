/*
 * Adds one geometric constraint to a sketch and keeps it only if the sketch still solves. The
 * caller builds the request with a sketch and a constraint type and passes the selected geometries
 * through SetGeometries. Execute then checks the geometry count, turns on constraint display and
 * creates a solver. AddGeomConstraint puts the constraint on the sketch and runs
 * UpdateSketchConstraints, which feeds constraints and dimensions to the solver and solves. On
 * success the geometries the solver moved become drag items and are recorded with the constraint
 * in a transaction; on failure the constraint is removed and error codes go into the status.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Settings;
using Autodesk.Catalyst.Freeway.Components.FIDCM2Solver;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Request that adds a parametric sketch geometry constraint
    /// </summary>
    public class FIAddGeomConstraintSketchRequest : FIModificationRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gcDocument">reference on the FreewayDocument</param>
        /// <param name="gcComponent">the reference on the preview component</param>
        /// <param name="gcSketch">the reference on the Sketch to modify</param>
        /// <param name="constraintType">the geom constraint type to add</param>
        public FIAddGeomConstraintSketchRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, 
            Sketch gcSketch, SketchGeomConstraintType constraintType) :
                        base(gcDocument, gcComponent)
        {
            try
            {
                // Fields start empty: geometries arrive through SetGeometries, and the solver and
                // constraint are made only during Execute.
                mSolver = null;
                mgcSketch = gcSketch;
                mgcSkGeoms = null;
                mgcConstraint = null;
                mConstraintType = constraintType; 
            }
            catch (Exception)
            {
                // If setup throws, the base request is disposed before the exception is rethrown.
                Dispose(true);
                throw;
            }
 
        }

        /// <summary>
        /// Set the geometry for the constraints
        /// <param name="skGeoms">list of selected SketchGeometry to add the geom constraint</param>
        /// </summary>
        public void SetGeometries(List<SketchGeometry> skGeoms)
        {
            // The list is stored by reference and later handed to both the constraint and the
            // solver; for a listed type, Execute does nothing if this was never called.
            mgcSkGeoms = skGeoms;
        }


        // Documentation in en-us/FIRequests.shared
        public override void Execute(ref FreewayStatus status)
        {
            // Each listed type needs a minimum number of selected geometries: one for Fix and
            // Ground, two for the relational types, three for Midpoint. With too few, Execute
            // returns at once with no status code and no change to the sketch. An unlisted type
            // builds no new constraint and leaves mgcConstraint as it was.
            switch (mConstraintType)
            {
                //2 geometry constraints
                case SketchGeomConstraintType.Coincident:
                case SketchGeomConstraintType.Collinear:
                case SketchGeomConstraintType.Concentric:
                case SketchGeomConstraintType.Parallel:
                case SketchGeomConstraintType.Perpendicular:
                case SketchGeomConstraintType.Tangent:
                case SketchGeomConstraintType.Equal:
                case SketchGeomConstraintType.Horizontal:
                case SketchGeomConstraintType.Vertical:

                    // Example: Parallel with a single selected geometry fails here, since 1 < 2.
                    if ((null != mgcSkGeoms) && (2 <= mgcSkGeoms.Count))
                    {
                        // Geometries beyond the minimum are not dropped; the whole list goes to
                        // the constraint.
                        mgcConstraint = new SketchGeomConstraint(mgcSketch, mConstraintType, mgcSkGeoms, false);
                    }
                    else
                    {
                        return;
                    }

                    break;

                //1 geometry constraints
                case SketchGeomConstraintType.Fix:
                case SketchGeomConstraintType.Ground:

                    if ((null != mgcSkGeoms) && (1 <= mgcSkGeoms.Count))
                    {
                        mgcConstraint = new SketchGeomConstraint(mgcSketch, mConstraintType, mgcSkGeoms, false);
                    }
                    else
                    {
                        return;
                    }

                    break;
                //3 geometry constraints
                case SketchGeomConstraintType.Midpoint:

                    // Midpoint is the only type that needs three geometries.
                    if ((null != mgcSkGeoms) && (3 <= mgcSkGeoms.Count))
                    {
                        mgcConstraint = new SketchGeomConstraint(mgcSketch, mConstraintType, mgcSkGeoms, false);
                    }
                    else
                    {
                        return;
                    }

                    break;
            }

            // Display is switched on before the solve, so it stays on even if the constraint is
            // then rejected.
            SketchSettings skSettings = (GetFreewayDocument().Application.Settings[SketchSettings.UniqueId] as SketchSettings);
            if ((null != skSettings) && (!skSettings.GeomConstraintVisible))
            {
                skSettings.GeomConstraintVisible = true;
            }
            
            if (null != mgcConstraint)
            {
                // The solver is built from the sketch and the selected geometries and is meant to
                // live only for this call.
                mSolver = new DCM2Solver(mgcSketch, mgcSkGeoms);

                if (null != mSolver)
                {
                    //check constraint
                    bool bSucceeded = AddGeomConstraint(ref status);
                   
                    // The solver's output is read and the solver reset whether or not the
                    // constraint was accepted.
                    List<SketchGeometry> skOutputGeometries = new List<SketchGeometry>();
                    mSolver.UpdateSketch(skOutputGeometries);
                    mSolver.Reset(skOutputGeometries);

                    // Only an accepted constraint produces drag items and a transaction.
                    if (bSucceeded)
                    {
                        // Each reported geometry becomes the drag item of its kind; anything that
                        // is not a point, circular arc, elliptical arc or spline gets no item, so
                        // the transaction's Undo and Redo do not touch it.
                        List<DragItem> changedItems = new List<DragItem>(skOutputGeometries.Count);

                        foreach (SketchGeometry skGeom in skOutputGeometries)
                        {
                            // The type checks run in this order, and continue stops at the first
                            // match.
                            SketchPoint pt = skGeom as SketchPoint;
                            if (null != pt)
                            {
                                changedItems.Add(new DragPointItem(pt as SketchPoint));
                                continue;
                            }

                            SketchCircArc circle = skGeom as SketchCircArc;
                            if (null != circle)
                            {
                                changedItems.Add(new DragCircleItem(circle));
                                continue;
                            }

                            SketchEllipArc ell = skGeom as SketchEllipArc;
                            if (null != ell)
                            {
                                changedItems.Add(new DragEllipseItem(ell));
                                continue;
                            }

                            SketchSpline spline = skGeom as SketchSpline;
                            if (null != spline)
                            {
                                changedItems.Add(new DragSplineItem(spline));
                            }

                        }

                        // The list is refilled by a second UpdateSketch, and that second result is
                        // what UpdateInitialGeometries receives.
                        skOutputGeometries.Clear();
                        mSolver.UpdateSketch(skOutputGeometries);
                        // The transaction's constructor fires the sketch's updated event; the
                        // object is not kept here.
                        new FIAddGeomConstraintSketchTransaction(GetFreewayDocument(), mgcSketch, changedItems, mgcConstraint);
                        mSolver.UpdateInitialGeometries(skOutputGeometries);
                        // The solver is dropped only on success; after a rejection the field still
                        // holds it.
                        mSolver = null;
                    }
                }
            }
        }

        // Documentation in en-us/FIRequests.shared
        public override void UpdateUI(FreewayStatus status)
        {
            // Redraws the sketch, notifies its listeners with this request as sender, then redraws
            // the whole document.
            mgcSketch.UpdateGraphics();
            mgcSketch.FireUpdatedEvent(this);
            GetFreewayDocument().Draw();
        }

        /// <summary>
        /// Feeds the sketch to the solver in a fixed order and solves, returning false with status
        /// codes at the first rejection. The order is: every valid geometric constraint except the
        /// last, a fix on projected geometries, the dimension constraints, the last geometric
        /// constraint, then Solve. Example: with three valid constraints, indices 0 and 1 go in the
        /// loop and index 2 only after the dimensions; with none, both steps are skipped.
        /// </summary>
        private bool UpdateSketchConstraints(ref FreewayStatus status)
        {
            // Projected geometries are collected so the solver can hold them in place.
            List<SketchGeometry> projectedGeoms = new List<SketchGeometry>();
            foreach(SketchGeometry pointGeom in mgcSketch.Geometries)
            {
                if (pointGeom.IsProjected)
                {
                    projectedGeoms.Add(pointGeom);
                }
            }

            List <SketchGeomConstraint> types = mgcSketch.ValidGeomConstraints;

            //add geom constaints dimensions
            for (int i = 0; i < types.Count - 1; i++)
            {
                SolverDimension skSolverGeomConstraint = DCM2Solver.CreateGeomConstraintSolverDim(types[i]);
                // A rejected constraint is reported as over-constrained and ends the method before
                // any solve.
                if ((null != skSolverGeomConstraint) && (!mSolver.ModifyDimension(skSolverGeomConstraint)))
                {
                    FreewayErrorCode fcError = new FreewayErrorCode(Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_SKETCH_GEOM_OVERCONSTRAINED);
                    status.AddStatusCode(fcError);

                    return false;
                }
            }

            //Fix projected Geometries
            if (projectedGeoms.Count > 0)
            {
                // The fix comes after the earlier geometric constraints but before the dimensions.
                mSolver.Fix(projectedGeoms);
            }

            //add dimensions
            foreach (SketchDimConstraint skDimConstraint in mgcSketch.ValidDimConstraints)
            {
                SolverDimension skSolverDim = DCM2Solver.CreateDimConstraintSolverDim(skDimConstraint);

                if (null != skSolverDim)
                {
                    // Rejected dimensions are ignored; only geometric constraints and the solve
                    // can fail this method.
                    mSolver.ModifyDimension(skSolverDim);
                }	      
            }

            //add the actual geometry constraint
            if (types.Count > 0)
            {
                // This is the index the loop skipped; the Count > 0 guard keeps an empty list from
                // being read at -1.
                SolverDimension skSolverGeomConstraint = DCM2Solver.CreateGeomConstraintSolverDim(types[types.Count - 1]);
                if ((null != skSolverGeomConstraint) && (!mSolver.ModifyDimension(skSolverGeomConstraint)))
                {
                    FreewayErrorCode fcError = new FreewayErrorCode(Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_SKETCH_GEOM_OVERCONSTRAINED);
                    status.AddStatusCode(fcError);

                    return false;
                }
            }

            List<SketchGeometry> skOutputGeometries = new List<SketchGeometry>();
            List<SketchGeometry> skOverConstraintedGeometries = new List<SketchGeometry>();
            // On a failed solve, the over-constrained code is added only if the solver named
            // geometries, and the generic code is always added, so one or two codes result.
            if (!mSolver.Solve(skOutputGeometries, skOverConstraintedGeometries))
            {
                //Error status for overconstrained sketch geometries
                if (skOverConstraintedGeometries.Count > 0)
                {
                    FreewayErrorCode fcError = new FreewayErrorCode(Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_SKETCH_GEOM_OVERCONSTRAINED);
                    status.AddStatusCode(fcError);
                }

                //Error status for generic solver error
                FreewayErrorCode fwError = new FreewayErrorCode(Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_SKETCH_SOLVE_FAILED_GENERIC);
                status.AddStatusCode(fwError);

                return false;
            }

            return true;
        }

        // Documentation in en-us/FIRequests.shared
        private bool AddGeomConstraint(ref FreewayStatus status)
        {
            //attempt to add the constraint
            if (!mgcSketch.GeomConstraints.Contains(mgcConstraint))
            {
                // The constraint is added only when absent, so it never appears twice in the list.
                mgcSketch.GeomConstraints.Add(mgcConstraint);
            }

            bool bSucceeded = UpdateSketchConstraints(ref status);
            
            // A rejected constraint is taken back off the sketch before the result is returned.
            if (!bSucceeded)
            {
                //delete the sketch constraint
                if (mgcSketch.GeomConstraints.Contains(mgcConstraint))
                {
                    mgcSketch.GeomConstraints.Remove(mgcConstraint);
                }
            }

            return bSucceeded;
        }

        /// <summary>
        /// The method has nothing of its own to release; both branches pass the same flag to the
        /// base class, and the empty try only makes sure the finally runs.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean fDisposing)
        {
            if (fDisposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Solver for one Execute call; it is null before the first call and again after an
        /// accepted constraint.
        /// </summary>
        private DCM2Solver mSolver;
        private Sketch mgcSketch;
        /// <summary>
        /// Geometries from SetGeometries, shared with the constraint and the solver.
        /// </summary>
        private List<SketchGeometry> mgcSkGeoms;
        /// <summary>
        /// Constraint built by Execute; AddGeomConstraint and the transaction both refer to this
        /// same object.
        /// </summary>
        private SketchGeomConstraint mgcConstraint;
        private SketchGeomConstraintType mConstraintType;
    }
}
