/*
 * Lets the user drag an assembly occurrence with the mouse, moving it through an assembly solver
 * while the remaining constraints are solved in preview. The constructor takes the first selected
 * object and keeps the lowest ungrounded occurrence path above it as the thing to drag. OnBegin
 * and OnResume subscribe the drag and key handlers, and OnSuspend and OnEnd remove them. In a
 * drag, DragPermitted filters the selection types and DragBegin records a world anchor point. The
 * first DragMove opens a multi-transaction and starts the solver, and later moves drive it toward
 * TargetPoint. DragEnd or Return commits, while Escape undoes the changes before closing the
 * transaction.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Common;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Defines the DragComponentsManipulator.
    /// </summary>
    public class DragComponentsManipulator : Autodesk.Catalyst.Components.Framework.Objects.Manipulator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DragComponentsManipulator" /> class.
        /// </summary>
        /// <param name="document">The document.</param>
        public DragComponentsManipulator(FreewayDocument document)
            : base(document)
        {
            if (document == null)
            {
                throw new ArgumentException("Argument document must not be null!");
            }

            Freeway3DCreationContext context = new Freeway3DCreationContext();

            // if selection is present then assign it to dragging otherwise drag the given data object
            SelectionSet selections = document.SelectionSet;

            // add the occurrence paths to drag
            if (selections != null && selections.Count > 0)
            {
                // mOccsToDrag stays null when nothing is selected, and every later use checks for
                // null before reading it.
                mOccsToDrag = new List<FreewayOccurrencePath>();
                foreach (PathedObject selection in selections)
                {
                    FreewayOccurrencePath path = new FreewayOccurrencePath(selection);
                    // A result of length zero is skipped, so mOccsToDrag can end up empty, and
                    // DragMove then never starts the solver.
                    FreewayOccurrencePath occPathGround = ComponentUtil.GetLowestUngroundedOccPath(path);
                    if (occPathGround.Length > 0)
                    {
                        mOccsToDrag.Add(occPathGround);
                    }
                    break;  // For now only drag the first
                }
            }
        }

        /// <summary>
        /// Gets the application object.
        /// </summary>
        /// <value>The application.</value>
        public Autodesk.Catalyst.Components.Framework.Objects.Application Application
        {
            get { return Document.Application; }
        }

        /// <summary>
        /// Gets a value indicating whether the drag has been started.
        /// </summary>
        /// <value><c>true</c> if drag has started; otherwise, <c>false</c>.</value>
        public bool DragStarted
        {
            get { return mDragStarted; }
        }

        /// <summary>
        /// Gets the modifier.
        /// </summary>
        /// <value>The modifier.</value>
        public override Autodesk.Catalyst.Components.Framework.Objects.Modifier Modifier
        {
            get { return null; }
        }

        /// <summary>
        /// Called at the start of manipulation.
        /// </summary>
        public override void OnBegin()
        {
            // Handlers are attached here rather than in the constructor, so drag and key events
            // reach this manipulator only while it is active.
            Advise();
        }

        /// <summary>
        /// Called when if the manipulator manipulation is suspended.
        /// </summary>
        public override void OnSuspend()
        {
            UnAdvise();
            // Clearing the flag stops DragMove from forwarding moves to the solver and makes
            // DragEnd skip its commit.
            if (mDragStarted)
            {
                mDragStarted = false;
            }
            Document.Draw();
        }

        /// <summary>
        /// Called when if the manipulator manipulation is resumed.
        /// </summary>
        public override void OnResume()
        {
            Advise();
            Document.Draw();
        }

        /// <summary>
        /// Called at the end of manipulation.
        /// </summary>
        public override void OnEnd()
        {
            UnAdvise();
            // The list is null if the constructor found no selection.
            if (mOccsToDrag != null)
            {
                mOccsToDrag.Clear();
            }
            Document.Draw();
        }

        protected void Commit()
        {
            // Closes the multi-transaction that DragMove opened with StartMultiTransaction, so the
            // solver changes made during the drag are grouped under it.
            Application.TransactionManager.EndMultiTransaction(null);
        }

        private void CancelDrag()
        {
            // Undoes and discards the recorded changes; the Escape handler calls Commit right
            // after this to close the still-open multi-transaction.
            Application.TransactionManager.UndoAndDiscard(null);
        }

        private void selectionEvents_OnSelectionEventDragPermitted(Autodesk.Catalyst.Components.Framework.Events.DragEventQueryContext context)
        {
            // Permission is true by default. It is revoked only when there are occurrences to drag
            // and some selection is not a face, edge, vertex, component instance or work geometry.
            // For example, two faces and an edge stay permitted, but one object of any other type
            // sets IsPermitted to false and stops the loop.
            context.IsPermitted = true;

            if ((context != null) && (mOccsToDrag != null) && (mOccsToDrag.Count > 0))
            {
                foreach (Selection selection in context.Selections)
                {
                    if (selection.PathedObject.Object is Face)
                    {
                        continue;
                    }

                    if (selection.PathedObject.Object is Edge)
                    {
                        continue;
                    }

                    if (selection.PathedObject.Object is Vertex)
                    {
                        continue;
                    }

                    if (selection.PathedObject.Object is ComponentInstance)
                    {
                        continue;
                    }

                    if (selection.PathedObject.Object is WorkGeometry)
                    {
                        continue;
                    }

                    context.IsPermitted = false;
                    break;
                }
            }
        }

        private void selectionEvents_OnSelectionEventDragBegin(Autodesk.Catalyst.Components.Framework.Events.DragEventContext context)
        {
            View view = (this.Document as FreewayDocument).ActiveModelSheet.Scene.View;
            // The anchor point comes from the first available source: the first pick hit near the
            // cursor (tolerance argument 5), then a generated point on the selected entity, then
            // the cursor position mapped through ViewToWorld.
            PickList pickList = (this.Document as FreewayDocument).ActiveModelSheet.Scene.Pick(context.MouseEventContext.MouseEventArgs.X,
                context.MouseEventContext.MouseEventArgs.Y, 5);

            if (pickList != null && pickList.Count > 0)
            {
                mDragPoint = pickList.First.Value.PointWorld;
            }
            else if (context.Selections.Count > 0)
            {
                // If no pick item is generated, mDragPoint keeps its previous value, which is
                // initially a default Point3d.
                PickItem item = FreewaySelectionSet.GenerateRandomPickItemOnEntity(context.Selection.PathedObject);
                if (item != null)
                {
                    FreewayOccurrencePath occPath = new FreewayOccurrencePath(context.Selection.PathedObject);
                    mDragPoint = item.PointWorld;
                }
            }
            else
            {
                Point3d ptWorkingPlane;
                System.Drawing.Point drag = context.MouseEventContext.ScreenCursorPosition;
                // Both coordinates are taken from ScreenCursorPosition, with z set to 0 before the
                // ViewToWorld transform.
                ptWorkingPlane = new Point3d(drag.X, context.MouseEventContext.ScreenCursorPosition.Y, 0);
                mDragPoint = view.ViewToWorld * ptWorkingPlane;
            }
        }

        private void selectionEvents_OnSelectionEventDragMove(Autodesk.Catalyst.Components.Framework.Events.DragEventContext context)
        {
            if (!mDragStarted)
            {
                if (mOccsToDrag != null && mOccsToDrag.Count > 0)
                {
                    // The solver is created only while mAssySolver is null, so this start branch
                    // runs once for each manipulator instance.
                    if (mAssySolver == null)
                    {
                        FreewayDocument document = this.Document as FreewayDocument;

                        // grab the active component
                        FreewayComponent activeComponent = document.ActiveComponent;

                        // assembly solver is optionally used in constraints so initiate it
                        FreewayStatus status = new FreewayStatus();
                        // The transaction is opened before DragBegin so that the solver changes
                        // fall inside it. Commit or CancelDrag later closes it.
                        Application.TransactionManager.StartMultiTransaction(Document, Properties.Resources.IDS_DRAG_COMPONENT);
                        mAssySolver = new FIAssySolver(document);
                        // Only the first collected path is passed, together with the anchor from
                        // DragBegin. If the solver refuses to start, the transaction is closed at
                        // once and no moves are forwarded.
                        mDragStarted = mAssySolver.DragBegin(mOccsToDrag[0], mDragPoint, status);
                        if (!mDragStarted)
                            Commit();
                        document.HighlightSet.Clear();
                    }
                }
            }

            if (mDragStarted)
            {
                FreewayStatus status = new FreewayStatus();
                // Only when the solver reports a successful step are the vertex selection
                // refreshed, the other constraints solved and the view redrawn.
                if (mAssySolver.Drag(TargetPoint(context), (this.Document as FreewayDocument).ActiveModelSheet.Scene.View.Direction, status))
                {
                    (Document.SelectionSet as FreewaySelectionSet).UpdateVertexSelection();
                    FreewayDocument document = this.Document as FreewayDocument;
                    // A separate preview solver grounds the dragged occurrences, so the remaining
                    // constraints are solved around them without moving them.
                    FIAssySolver assySolver = new FIAssySolver(document);
                    assySolver.SetPreview(true);
                    assySolver.SetOccurrencePathsToGround(mOccsToDrag);
                    document.SolveAllConstraints(assySolver);

                    Document.Draw();
                }
            }
        }

        private void selectionEvents_OnSelectionEventDragEnd(Autodesk.Catalyst.Components.Framework.Events.DragEventEndContext context)
        {
            if (mDragStarted)
            {
                // A drag that never started has already been committed in DragMove, so committing
                // again is skipped here.
                Commit();
            }
            mDragStarted = false;
        }

        private void Advise()
        {
            // The mAdvised guard keeps repeated Advise or UnAdvise calls from subscribing or
            // unsubscribing twice, for example OnResume after OnBegin or OnEnd after OnSuspend.
            if (!mAdvised)
            {
                Autodesk.Catalyst.Components.Framework.Events.SelectionEvents selectionEvents = Application.EventManager.SelectionEvents;
                selectionEvents.OnSelectionEventDragPermitted += new DragEventQueryContextHandler(selectionEvents_OnSelectionEventDragPermitted);
                selectionEvents.OnSelectionEventDragBegin += new DragEventContextHandler(selectionEvents_OnSelectionEventDragBegin);
                selectionEvents.OnSelectionEventDragMove += new DragEventContextHandler(selectionEvents_OnSelectionEventDragMove);
                selectionEvents.OnSelectionEventDragEnd += new DragEventEndContextHandler(selectionEvents_OnSelectionEventDragEnd);

                Autodesk.Catalyst.Components.Framework.Events.KeyboardEvents keyboardEvents = Application.EventManager.KeyboardEvents;
                keyboardEvents.OnKeyboardEventKeyDown += new KeyboardEventContextHandler(keyboardEvents_OnKeyboardEventKeyDown);

                mAdvised = true;
            }
        }

        private void UnAdvise()
        {
            if (mAdvised)
            {
                Autodesk.Catalyst.Components.Framework.Events.SelectionEvents selectionEvents = Application.EventManager.SelectionEvents;
                // Removing with a newly created delegate works because delegates for the same
                // instance method on the same target compare equal.
                selectionEvents.OnSelectionEventDragPermitted -= new DragEventQueryContextHandler(selectionEvents_OnSelectionEventDragPermitted);
                selectionEvents.OnSelectionEventDragBegin -= new DragEventContextHandler(selectionEvents_OnSelectionEventDragBegin);
                selectionEvents.OnSelectionEventDragMove -= new DragEventContextHandler(selectionEvents_OnSelectionEventDragMove);
                selectionEvents.OnSelectionEventDragEnd -= new DragEventEndContextHandler(selectionEvents_OnSelectionEventDragEnd);

                Autodesk.Catalyst.Components.Framework.Events.KeyboardEvents keyboardEvents = Application.EventManager.KeyboardEvents;
                keyboardEvents.OnKeyboardEventKeyDown -= new KeyboardEventContextHandler(keyboardEvents_OnKeyboardEventKeyDown);

                mAdvised = false;
            }
        }

        /// <summary>
        /// Computes the target point of the drag in world coordinates.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>Drag target point.</returns>
        private Point3d TargetPoint(Autodesk.Catalyst.Components.Framework.Events.DragEventContext context)
        {
            Point2d drag = new Point2d(context.MouseEventContext.MouseEventArgs.X, context.MouseEventContext.MouseEventArgs.Y);

            View view = (this.Document as FreewayDocument).ActiveModelSheet.Scene.View;
            // The cursor's window position is mapped to a world point. That point is then shifted
            // along the view normal by the projection of (mDragPoint − dragPoint), which puts the
            // target on the plane through mDragPoint perpendicular to the view. Example: normal
            // (0,0,1), mDragPoint (0,0,10), dragPoint (3,4,0) give v = (−3,−4,10), a dot product
            // of 10, and a target of (3,4,10).
            Point3d dragPoint = view.WindowToWorld(drag);
            Vector3d normal = view.Direction.normal();
            Vector3d v = mDragPoint - dragPoint;
            return dragPoint + normal * normal.dotProduct(v);
        }

        private void keyboardEvents_OnKeyboardEventKeyDown(Autodesk.Catalyst.Components.Framework.Events.KeyboardEventContext context)
        {
            // Return commits, clears the flag and calls OnEnd, which unsubscribes the handlers and
            // empties mOccsToDrag before the selection is cleared.
            if ((!context.Handled) && (context.KeyEventArgs.KeyCode.Equals(System.Windows.Forms.Keys.Return)) && (DragStarted))
            {
                Commit();
                mDragStarted = false;
                OnEnd();

                base.Document.SelectionSet.Clear();
            }

            if ((!context.Handled) && (context.KeyEventArgs.KeyCode.Equals(System.Windows.Forms.Keys.Escape)) && (DragStarted))
            {
                // Escape undoes and discards the drag changes, then Commit closes the
                // multi-transaction. Unlike Return, the handlers stay subscribed and mOccsToDrag
                // is kept.
                CancelDrag();
                Commit();
                mDragStarted = false;

                base.Document.SelectionSet.Clear();
            }
        }

        /// <summary>
        /// The occurrences to drag.
        /// </summary>
        private List<FreewayOccurrencePath> mOccsToDrag;

        /// <summary>
        /// Drag start point
        /// </summary>
        private Autodesk.Catalyst.Components.Core.Math.Point3d mDragPoint = new Point3d();

        /// <summary>
        /// Indicates whether the drag has been started.
        /// </summary>
        private bool mDragStarted;

        /// <summary>
        /// An indicator of whether the objects have been advised to or not.
        /// </summary>
        private bool mAdvised;

        /// <summary>
        /// The assembly solver.
        /// </summary>
        private FIAssySolver mAssySolver;
    }
}
