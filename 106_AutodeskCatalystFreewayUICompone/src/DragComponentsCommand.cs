/*
 * Tracks one drag manipulator in a field and keeps it attached to the active FreewayDocument while
 * the select command's interactor is active and the selection holds draggable objects. The
 * constructor subscribes to selection and document events. Select, area-select end and document
 * activation end and replace the manipulator, unselect removes it and may add a new one, and
 * deactivation ends it and clears the document's manipulators. Area-select begin sets a flag that
 * mutes per-item select events until area end, which then judges the whole selection set once. The
 * drag-permitted query grants drags through three shared type predicates.
 */
using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    public class DragComponentsCommand : FreewayCommand
    {
        #region Member Variables and Properties
        /// <summary>
        /// Each path that replaces this ends it (OnEnd, or removing it, which ends it) and removes it
        /// from the document before it is dropped, so an old handler never stays attached.
        /// </summary>
        private DragComponentsManipulator mLastComponentsManipulator = null;      // Last manipulator for the Select Command

        // Special Selection Event Flag.
        private bool mbIgnoreIndividualSelectionProcessing = false;           // Ignores Selection Events until after a multiple selection.
        #endregion

        /// <summary>
        /// Handlers are attached here rather than when the command runs, so they fire for every
        /// selection and document event. Each one therefore checks the document type and the active
        /// interactor itself.
        /// </summary>
        public DragComponentsCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application) : base(application)
        {
            // Setup our Selection Event Handlers
            var lSelectionEvents = base.Application.EventManager.SelectionEvents;
            lSelectionEvents.OnSelectionEventSelect += new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelect);
            lSelectionEvents.OnSelectionEventUnSelect += new SelectionEventContextHandler(selectionEvents_OnSelectionEventUnSelect);
            // A query event: the handler only sets flags on the context it is given and adds no
            // manipulator.
            lSelectionEvents.OnSelectionEventDragPermitted += new DragEventQueryContextHandler(selectionEvents_OnSelectionEventDragPermitted);
            lSelectionEvents.OnSelectionEventSelectAreaEnd += new SelectAreaEventContextHandler(selectionEvents_OnSelectionEventSelectAreaEnd);
            // Begin and end bracket an area select so that the individual select events raised
            // during it are muted.
            lSelectionEvents.OnSelectionEventSelectAreaBegin += new SelectAreaEventContextHandler(selectionEvents_OnSelectionEventSelectAreaBegin);

            // Setup our Document Event Handlers
            var lDocumentEvents = base.Application.EventManager.DocumentEvents;
            lDocumentEvents.OnDocumentEventActivated += new DocumentEventContextHandler(docEvents_OnDocumentEventActivated);
            lDocumentEvents.OnDocumentEventDeactivated += new DocumentEventContextHandler(docEvents_OnDocumentEventDeactivated);
        }

        #region Command Overrides
        public override string UniqueIdentifier
        {
            get { return Names.Commands.DragComponentsCommand; }
        }

        public override bool Enabled
        {
            get
            {
                // Enabled is true only when the active document is a FreewayDocument; any other
                // document type or no document disables the command.
                var lComponentsDocument = Application.ActiveDocument as FreewayDocument;
                return (lComponentsDocument != null) ? true : false;
            }
        }
        #endregion

        #region Event Handlers
        protected void selectionEvents_OnSelectionEventDragPermitted(Autodesk.Catalyst.Components.Framework.Events.DragEventQueryContext context)
        {
            #region PreConditions
            if (context == null) return;

            // Active is true only when the document's interactor runs the select command, so drags
            // are granted only under the select tool.
            if (!Active(context.Document)) return;

            if (context.Selection == null) return;

            // A right-button press never receives permission from this handler; IsPermitted keeps
            // whatever value it had.
            if (context.MouseEventContext.MouseEventArgs.Button == System.Windows.Forms.MouseButtons.Right) return;

            if (!CanDragSelection(context.Selection)) return;
            #endregion

            // Permission is decided from the single context.Selection, while SelectBeforeDrag
            // scans context.Selections. For example, dragging an edge not yet in the selection set
            // gives IsPermitted and SelectBeforeDrag both true.
            context.IsPermitted = true;
            if (SelectBeforeDrag(context))
                context.SelectBeforeDrag = true;
        }

        protected void selectionEvents_OnSelectionEventUnSelect(Autodesk.Catalyst.Components.Framework.Events.SelectionEventContext context)
        {
            #region PreConditions
            if (context == null) return;

            if (!Active(context.Document)) return;
            #endregion

            // The manipulator is removed here; removing it ends it. What stays selected gets a new
            // one when it can still be dragged and the select tool is active.
            if ((context.Selection.PathedObject.Object is Entity)
                || (context.Selection.PathedObject.Object is Autodesk.Catalyst.Components.Model.Objects.WorkGeometry)
                || (context.Selection.PathedObject.Object is Autodesk.Catalyst.Freeway.PlugIns.Objects.SketchGeometry))
            {
                var lComponentsDocument = context.Document as FreewayDocument;

                if (lComponentsDocument != null)
                {
                    // Removed without an explicit OnEnd call, relying on removal to end it, as the
                    // field comment notes.
                    if (mLastComponentsManipulator != null)
                    {
                        context.Document.Manipulators.RemoveManipulator(mLastComponentsManipulator);
                        mLastComponentsManipulator = null;
                    }

                    // Judged on the set that remains after the unselect. If one of two edges is
                    // unselected, the other edge still passes CanUseSelections and a fresh
                    // manipulator is added.
                    if (CanUseSelections(lComponentsDocument.SelectionSet)
                        && (context.Document.Interactors.ActiveInteractor != null)
                        && (context.Document.Interactors.ActiveInteractor.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect))
                    {
                        mLastComponentsManipulator = new DragComponentsManipulator(lComponentsDocument);
                        context.Document.Manipulators.AddManipulator(mLastComponentsManipulator);
                    }
                }
            }
        }

        protected void selectionEvents_OnSelectionEventSelect(SelectionEventContext context)
        {
            #region PreConditions
            // Set between area-select begin and end; the area-end handler then builds one
            // manipulator for the whole set instead of one per item.
            if (mbIgnoreIndividualSelectionProcessing) return;

            if (context == null) return;

            if (!Active(context.Document)) return;

            var lActiveInteractor = context.Document.Interactors.ActiveInteractor;
            if (lActiveInteractor == null) return;

            if (lActiveInteractor.Command.UniqueIdentifier != Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect) return;

            // Only Entity or WorkGeometry picks get past here. Unlike the unselect handler, a
            // SketchGeometry pick does not trigger anything.
            if (!(context.Selection.PathedObject.Object is Entity) && !(context.Selection.PathedObject.Object is Autodesk.Catalyst.Components.Model.Objects.WorkGeometry)) return;
            #endregion

            var lComponentsDocument = context.Document as FreewayDocument;
            if ((lComponentsDocument != null) && (CanUseSelections(lComponentsDocument.SelectionSet)))
            {
                // OnEnd runs before removal so the old manipulator finishes before the new one is
                // added.
                if (mLastComponentsManipulator != null)
                {
                    mLastComponentsManipulator.OnEnd();
                    context.Document.Manipulators.RemoveManipulator(mLastComponentsManipulator);
                    mLastComponentsManipulator = null;
                }

                // A new manipulator is built on every qualifying select, even when the previous
                // one worked on the same document.
                mLastComponentsManipulator = new DragComponentsManipulator(lComponentsDocument);
                if (context != null)
                {
                    context.Document.Manipulators.AddManipulator(mLastComponentsManipulator);
                }
            }
        }

        private void selectionEvents_OnSelectionEventSelectAreaBegin(SelectAreaEventContext context)
        {
            mbIgnoreIndividualSelectionProcessing = true;
        }

        private void selectionEvents_OnSelectionEventSelectAreaEnd(SelectAreaEventContext context)
        {
            // Cleared before the empty check, so an area select that picks nothing still restores
            // individual select handling.
            mbIgnoreIndividualSelectionProcessing = false;
            // With nothing selected the existing manipulator, if any, is left in place.
            if (Application.ActiveDocument.SelectionSet.Count == 0) return;

            // The set is judged through Application.ActiveDocument while the manipulator is added
            // to context.Document.
            if (CanUseSelections(Application.ActiveDocument.SelectionSet))
            {
                // Clean up our existing manipulator
                if (mLastComponentsManipulator != null)
                {
                    mLastComponentsManipulator.OnEnd();
                    context.Document.Manipulators.RemoveManipulator(mLastComponentsManipulator);
                    mLastComponentsManipulator = null;
                }

                // Add a new one, if we're in the right interactor
                if (Application.ActiveDocument.Interactors.ActiveInteractor.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect)
                {
                    mLastComponentsManipulator = new DragComponentsManipulator(Application.ActiveDocument as FreewayDocument);
                    context.Document.Manipulators.AddManipulator(mLastComponentsManipulator);
                }
            }
        }

        /// <summary>
        /// Repeats the select handler's replacement for the newly active document, but tests the
        /// selection set only and not the type of one picked object.
        /// </summary>
        private void docEvents_OnDocumentEventActivated(DocumentEventContext context)
        {
            var lComponentsDocument = context.Document as FreewayDocument;
            if (lComponentsDocument != null)
            {
                // Add our manipulator if we're active
                if(context.Document.Interactors.ActiveInteractor != null)
                {
                    var lInteractor = context.Document.Interactors.ActiveInteractor;
                    if (lInteractor.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect)
                    {
                        if (CanUseSelections(lComponentsDocument.SelectionSet))
                        {
                            // Clean up our existing manipulator
                            if (mLastComponentsManipulator != null)
                            {
                                mLastComponentsManipulator.OnEnd();
                                context.Document.Manipulators.RemoveManipulator(mLastComponentsManipulator);
                                mLastComponentsManipulator = null;
                            }

                            // Add a new one
                            mLastComponentsManipulator = new Autodesk.Catalyst.Freeway.UI.ComponentsCommands.DragComponentsManipulator(lComponentsDocument);
                            context.Document.Manipulators.AddManipulator(mLastComponentsManipulator);
                        }
                    }
                }
            }
        }

        private void docEvents_OnDocumentEventDeactivated(DocumentEventContext context)
        {
            if (mLastComponentsManipulator != null)
            {
                // OnEnd is called here, but there is no separate RemoveManipulator call:
                // ClearManipulators below takes off every manipulator in the document, including
                // this one.
                mLastComponentsManipulator.OnEnd();
                mLastComponentsManipulator = null;
            }
            context.Document.Manipulators.ClearManipulators();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Null document, no active interactor, or any command other than select all give false.
        /// </summary>
        private bool Active(Autodesk.Catalyst.Components.Framework.Objects.Document document)
        {
            if (document != null)
            {
                var lActiveInteractor = document.Interactors.ActiveInteractor;
                if ((lActiveInteractor != null) && (lActiveInteractor.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect))
                    return true;
            }
            return false;
        }
        #endregion
        #region Public Utility Methods
        /// <summary>
        /// True as soon as one picked object is not already in the document's selection set and is
        /// of a draggable kind. If every picked object is already selected, or no document is
        /// available, it returns false.
        /// </summary>
        public bool SelectBeforeDrag(DragEventQueryContext context)
        {
            var lDocument = (context != null) ? context.Document : null;
            if (lDocument != null)
            {
                foreach (var lSelection in context.Selections)
                {
                    if (!lDocument.SelectionSet.Contains(lSelection.PathedObject))
                    {
                        // && binds tighter than ||, so the test reads (Face that is not a sketch
                        // profile) or Edge or Vertex or component instance or body or
                        // WorkGeometry.
                        if ((lSelection.PathedObject.Object is Autodesk.Catalyst.Components.Body.Objects.Face)
                            && (Autodesk.Catalyst.Freeway.CommandFramework.CreationalCommandUtil.IsEntitySketchProfile(lSelection.PathedObject.Object as Autodesk.Catalyst.Components.Body.Objects.Entity) == false)
                            || (lSelection.PathedObject.Object is Edge)
                            || (lSelection.PathedObject.Object is Vertex)
                            || (lSelection.PathedObject.Object is Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponentInstance)
                            || (lSelection.PathedObject.Object is Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody)
                            || (lSelection.PathedObject.Object is Autodesk.Catalyst.Components.Model.Objects.WorkGeometry))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns from inside the loop on the first pathed object, so only that object decides.
        /// [Edge, sketch-profile face] gives true, [sketch-profile face, Edge] gives false, and a
        /// null or empty set gives false.
        /// </summary>
        public bool CanUseSelections(Autodesk.Catalyst.Components.Framework.Objects.SelectionSet selectSet)
        {
            if ((selectSet != null) && (selectSet.Count > 0))
            {
                foreach (var lPathedObject in selectSet)
                {
                    if ((lPathedObject.Object is Autodesk.Catalyst.Components.Body.Objects.Face)
                        && (Autodesk.Catalyst.Freeway.CommandFramework.CreationalCommandUtil.IsEntitySketchProfile(lPathedObject.Object as Autodesk.Catalyst.Components.Body.Objects.Entity) == false)
                        || (lPathedObject.Object is Edge)
                        || (lPathedObject.Object is Vertex)
                        || (lPathedObject.Object is Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponentInstance)
                        || (lPathedObject.Object is Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody)
                        || (lPathedObject.Object is Autodesk.Catalyst.Components.Model.Objects.WorkGeometry))
                        return true;
                    else
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same type test as CanUseSelections to one selection; a null or Empty
        /// selection gives false.
        /// </summary>
        public bool CanDragSelection(Autodesk.Catalyst.Components.Framework.Selections.Selection selection)
        {
            if ((selection != null) && (!selection.Empty))
            {
                if ((selection.PathedObject.Object is Autodesk.Catalyst.Components.Body.Objects.Face)
                    && (Autodesk.Catalyst.Freeway.CommandFramework.CreationalCommandUtil.IsEntitySketchProfile(selection.PathedObject.Object as Autodesk.Catalyst.Components.Body.Objects.Entity) == false)
                    || (selection.PathedObject.Object is Edge)
                    || (selection.PathedObject.Object is Vertex)
                    || (selection.PathedObject.Object is Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponentInstance)
                    || (selection.PathedObject.Object is Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayBody)
                    || (selection.PathedObject.Object is Autodesk.Catalyst.Components.Model.Objects.WorkGeometry))
                    return true;
                else
                    return false;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Each command must override this function and sets its command usage type.
        /// </summary>
        protected override void SetCommandType()
        {
            // Marks the command as document-scoped.
            mCommandType = CommandType.Document;
        }
    }

}
