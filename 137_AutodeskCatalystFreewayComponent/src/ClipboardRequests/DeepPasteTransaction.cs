/*
 * Records a paste of cloned sketch objects into a sketch so that the paste can be undone and
 * redone. The abstract base holds the paste container and the list of pasted storage objects, both
 * handed in by a constructor. The sketch-geometry subclass casts the container to a Sketch and
 * walks that list. Undo removes each pasted curve and point from the sketch, and Redo adds them
 * back. Both also gather the start, end, center and spline fit points of the pasted curves that
 * are not themselves in the list, and then remove or add those points after the main loop. Undo
 * and Redo mirror each other step for step, so a change to one must be copied to the other.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;


using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    public abstract class DeepPasteTransaction : FreewayTransaction
    {
        /// <summary>
        /// The container the objects were pasted into; both constructors set it.
        /// </summary>
        private IPasteContainer mPasteContainer = null;
        /// <summary>
        /// Starts empty. The three-argument constructor replaces it with the caller's list
        /// reference, so later changes to that list show through here.
        /// </summary>
        private List<IStorageObject> mPastedObjects = new List<IStorageObject>();

        /// <summary>
        /// DeepPasteTransaction
        /// </summary>
        /// <param name="pastedDoc"></param>
        /// <param name="pastedObjects"></param>
        /// <param name="pasteContainer"></param>
        public DeepPasteTransaction(FreewayDocument pastedDoc, IPasteContainer pasteContainer, List<IStorageObject> pastedObjects) : base( pastedDoc, false)
        {
            // Keeps the caller's list itself rather than a copy.
            mPastedObjects = pastedObjects;
            mPasteContainer = pasteContainer;
        }
        /// <summary>
        /// DeepPasteTransaction Constructor
        /// </summary>
        public DeepPasteTransaction(FreewayDocument pastedDoc, IPasteContainer pasteContainer) : base (pastedDoc, false)
        {
            // With this constructor the pasted list stays the empty list from the field
            // initializer, so a subclass walking it finds nothing to undo or redo.
            mPasteContainer = pasteContainer;
        }

        protected List<IStorageObject> PastedObjects
        {
            get { return mPastedObjects; }
        }
        protected IPasteContainer PastedContainer
        {
            get { return mPasteContainer; }
        }

    }

    /// <summary>
    /// Undo/redo record for curves and points pasted into a Sketch; the constructor only accepts a
    /// Sketch as container.
    /// </summary>
    public class DeepPasteSketchGeometriesTransaction : DeepPasteTransaction
    {
        public DeepPasteSketchGeometriesTransaction(FreewayDocument doc,
            Sketch pasteContainer, List<IStorageObject> pastedObjects)
            : base(doc, pasteContainer, pastedObjects)
        {
        }

        #region FreewayTransaction Overrides

        public override void Undo()
        {
            // The constructor takes a Sketch, so this is the container or null. A null container
            // throws as soon as a curve or point has to be removed.
            Sketch sketchContainer = PastedContainer as Sketch;

            // Points that the pasted curves use but that were not pasted as objects of their own.
            // Each point is checked against both lists, so a point shared by two pasted lines is
            // collected once.
            List<IStorageObject> pastedPoints = new List<IStorageObject>();        

            foreach (IStorageObject pasteObject in PastedObjects)
            {
                // Pasted objects that are not sketch geometry are left untouched.
                if (pasteObject is SketchGeometry)
                {
                    // * remove the curve from this sketch
                    SketchCurve curve = pasteObject as SketchCurve;

                    if (curve != null)
                    {
                        sketchContainer.Curves.Remove(curve);
                        // * add the start point of this curve into the list of new points
                        SketchPoint startPoint = curve.StartPoint;
                        // Points that are themselves in the pasted list are skipped here, because
                        // the point branch below removes them.
                        if (startPoint != null && pastedPoints.Contains(startPoint) == false && PastedObjects.Contains(startPoint) == false)
                        {
                            pastedPoints.Add(startPoint);
                        }
                        SketchPoint endPoint = curve.EndPoint;
                        if (endPoint != null && pastedPoints.Contains(endPoint) == false && PastedObjects.Contains(endPoint) == false)
                        {
                            pastedPoints.Add(endPoint);
                        }
                        SketchPoint centerPoint = null;

                        // Only circular and elliptical arcs supply a center point; for every other
                        // curve it stays null.
                        if (curve is SketchCircArc) { centerPoint = (curve as SketchCircArc).CenterPoint; }
                        if (curve is SketchEllipArc) { centerPoint = (curve as SketchEllipArc).CenterPoint; }

                        if (centerPoint != null && pastedPoints.Contains(centerPoint) == false && PastedObjects.Contains(centerPoint) == false)
                        {
                            pastedPoints.Add(centerPoint);
                        }

                        if (curve is SketchSpline)
                        {
                            // Unlike the start, end and center points, fit points are not checked
                            // for null.
                            foreach (SketchPoint splinePoint in (curve as SketchSpline).FitPoints)
                            {
                                if (pastedPoints.Contains(splinePoint) == false && PastedObjects.Contains(splinePoint) == false)
                                {
                                    pastedPoints.Add(splinePoint);
                                }
                            }
                        }
                    }

                    // A pasted point is removed from the sketch directly, without going through
                    // the collected list.
                    SketchPoint point = pasteObject as SketchPoint;
                    if (point != null)
                    {
                        sketchContainer.Points.Remove(point);
                    }
                }
            }

            // Runs after the outer loop, so each collected point is removed once.
            foreach(SketchPoint pastePoint in pastedPoints)
            {
                sketchContainer.Points.Remove(pastePoint);
            }
        }

        public override void Redo()
        {
            // As in Undo, this is the Sketch given to the constructor or null.
            Sketch sketchContainer = PastedContainer as Sketch;

            List<IStorageObject> pastedPoints = new List<IStorageObject>();


            foreach (IStorageObject pasteObject in PastedObjects)
            {
                if (pasteObject is SketchGeometry)
                {
                    // * paste the curve into this sketch
                    SketchCurve curve = pasteObject as SketchCurve;

                    if (curve != null)
                    {
                        // Curves are added inside the loop, and their collected points are added
                        // only after the loop ends.
                        sketchContainer.Curves.Add(curve);
                        // * add the start point of this curve into the list of new points
                        SketchPoint startPoint = curve.StartPoint;
                        // This uses the same de-duplication as Undo, so Redo adds back exactly the
                        // set of points that Undo removed.
                        if (startPoint != null && pastedPoints.Contains(startPoint) == false && PastedObjects.Contains(startPoint) == false)
                        {
                            pastedPoints.Add(startPoint);
                        }
                        SketchPoint endPoint = curve.EndPoint;
                        if (endPoint != null && pastedPoints.Contains(endPoint) == false && PastedObjects.Contains(endPoint) == false)
                        {
                            pastedPoints.Add(endPoint);
                        }
                        
                        SketchPoint centerPoint = null;

                        // Only arcs have a center point; for other curve types it stays null.
                        if (curve is SketchCircArc) { centerPoint = (curve as SketchCircArc).CenterPoint; }
                        if (curve is SketchEllipArc) { centerPoint = (curve as SketchEllipArc).CenterPoint; }

                        if (centerPoint != null && pastedPoints.Contains(centerPoint) == false && PastedObjects.Contains(centerPoint) == false)
                        {
                            pastedPoints.Add(centerPoint);
                        }

                        if (curve is SketchSpline)
                        {
                            foreach (SketchPoint splinePoint in (curve as SketchSpline).FitPoints)
                            {
                                if (pastedPoints.Contains(splinePoint) == false && PastedObjects.Contains(splinePoint) == false)
                                {
                                    pastedPoints.Add(splinePoint);
                                }
                            }
                        }
                    }

                    SketchPoint point = pasteObject as SketchPoint;
                    if (point != null)
                    {
                        sketchContainer.Points.Add(point);
                    }
                }
            }

            // After the outer loop, so each collected point is added once.
            foreach (SketchPoint pastePoint in pastedPoints)
            {
                sketchContainer.Points.Add(pastePoint);
            }
        }

        /// <summary>
        /// Reports a fixed 100, whatever the number of pasted objects.
        /// </summary>
        public override UInt32 Size
        {
            get
            {
                return 100;
            }
        }

        #endregion
    }
}
