namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// Delete the selected  curves.
    /// </summary>
    public class DeleteCurvesSketchRequest : Request
    {
        /// <summary>
        /// The sketch curve list.
        /// </summary>
        private List<SketchCurve> mSketchCurvesList;

        /// <summary>
        /// Sketch point list.
        /// </summary>
        private List<SketchPoint> mSketchPointsList;

        /// <summary>
        /// The sketch where the curves are created.
        /// </summary>
        private Sketch mSketch;

        /// <summary>
        /// The component containin the sketch.
        /// </summary>
        private FreewayComponent mComponent;

        /// <summary>
        /// The freeway document containing the sketch.
        /// </summary>
        private FreewayDocument mDocument;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteCurvesSketchRequest"/> class.
        /// </summary>
        /// <param name="pDocument"> document in which we want to create the sketch. </param>
        /// <param name="pComponent"> component in which we want to create the sketch. </param>
        /// <param name="pSketch"> sketch in which we want to create the curve. </param>
        public DeleteCurvesSketchRequest(
            FreewayDocument pDocument,
            FreewayComponent pComponent,
            Sketch pSketch)
            : base(false)
        {
            mSketchCurvesList = new List<SketchCurve>();
            mSketchPointsList = new List<SketchPoint>();
            mSketch = pSketch;
            mDocument = pDocument;
            mComponent = pComponent;
        }

        /// <summary>
        /// Adds geometries to the list of geometries to be deleted.
        /// </summary>
        /// <param name="geom"> geometry (curve or point) to be deleted. </param>
        public void AddSketchGeometry(SketchGeometry geom)
        {
            // Only curves and points are collected; any other geometry type is ignored.
            if (geom as SketchCurve != null)
            {
                mSketchCurvesList.Add(geom as SketchCurve);
            }
            else if (geom as SketchPoint != null)
            {
                SketchPoint point = geom as SketchPoint;
                // A point is queued directly only when no curve uses it. A point still used by a
                // curve is deleted only if Execute finds it purgeable as part of a queued curve.
                if (point.CurveUses.Count == 0)
                {
                    mSketchPointsList.Add(point);
                }
            }
        }

        /// <summary>
        /// Executes the delete curves  sketch request.
        /// </summary>
        /// <param name="status"> freeway status. </param>
        public override void Execute(ref FreewayStatus status)
        {
            SketchCurves curves = mSketch.Curves;
            for (int i = 0; i < mSketchCurvesList.Count; ++i)
            {
                SketchCurve curve = mSketchCurvesList[i];
                SketchPoints points = curve.DeleteNominees;
                foreach (SketchPoint point in points)
                {
                    // Contains keeps a point shared by several deleted curves from being queued
                    // twice.
                    if (!mSketchPointsList.Contains(point))
                    {
                        // IsPurgeable is given the whole deletion list. A point counts as unused
                        // when every curve that uses it is being deleted as well.
                        if (point.IsPurgeable(mSketchCurvesList))
                        {
                            mSketchPointsList.Add(point);
                        }
                        else
                        {
                            // A point that survives drops its reference to this curve, so it does
                            // not keep a use of a removed curve.
                            point.CurveUses.Remove(curve);
                        }
                    }
                }

                SketchCurve c = mSketchCurvesList[i];
                // Curves are removed from the sketch only after their points have been sorted,
                // because the checks above read the curve's DeleteNominees.
                curves.Remove(c);
            }

            SketchPoints sketchPoints = mSketch.Points;

            for (int i = 0; i < mSketchPointsList.Count; ++i)
            {
                SketchPoint point = mSketchPointsList[i];
                // Points are removed after all curves, so that every purgeability check has
                // already run against the full curve list.
                sketchPoints.Remove(point);
            }

            // The transaction gets the final curve and point lists, which include the points found
            // during Execute, so that undo can restore them all.
            new DeleteCurvesTransaction(
                mDocument,
                mComponent,
                mSketch,
                mSketchCurvesList,
                mSketchPointsList,
                false);
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        /// <param name="status">Freeway status.</param>
        public override void UpdateUI(FreewayStatus status)
        {
            mDocument.Draw();
        }
    }
}
