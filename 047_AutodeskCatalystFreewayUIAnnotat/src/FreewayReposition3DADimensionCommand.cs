/*
 * Enables dragging 3D dimensions to new positions while the Select command is active, by handling
 * selection events instead of running its own interactor. The constructor subscribes four
 * handlers, and each one first calls Active so it only acts when the active interactor belongs to
 * the select command. Preselecting a dimension switches the window cursor to a move cursor, which
 * is loaded once from resources. Drag is permitted for dimensions, with select-before-drag
 * requested when a dragged dimension is not yet selected. Selecting a dimension adds a
 * Reposition3DADimensionManipulator, and unselecting one clears all manipulators.
 */
using System;
using System.Linq;
using System.IO;

using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Components.Controls.Drag;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Models;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.Components.Framework.TransactionManagerModel.Requests;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Framework.PayloadsSurface;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIAnnotationRequests;
using Autodesk.Catalyst.Components.Framework.Visualization;
using Selection = Autodesk.Catalyst.Components.Framework.Selections.Selection;


namespace Autodesk.Catalyst.Freeway.UI.AnnotationCommands
{
    /// <summary>
    /// This class initiates the process of Dimension Repositioning.
    /// </summary>
    public class FreewayReposition3DADimensionCommand : FreewayCommand
    {
        /// <summary>
        /// Created on first access of Cursor and reused after that.
        /// </summary>
        private System.Windows.Forms.Cursor mCursor=null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application"></param>
        public FreewayReposition3DADimensionCommand(Application application)
            : base(application)
        {
            // The handlers are attached for the command's lifetime and gate themselves through
            // Active rather than being detached.
            SelectionEvents selectionEvents = Application.EventManager.SelectionEvents;
            selectionEvents.OnSelectionEventSelect += selectionEvents_OnSelectionEventSelect;
            selectionEvents.OnSelectionEventUnSelect += selectionEvents_OnSelectionEventUnSelect;
            selectionEvents.OnSelectionEventDragPermitted += selectionEvents_OnSelectionEventDragPermitted;
            selectionEvents.OnSelectionEventPreSelectPermitted += selectionEvents_OnSelectionEventPreSelectPermitted;
        }

        /// <summary>
        /// Command ID
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                return Freeway.Components.FreewayInterfaces.Names.Commands.RepositionDimensionCommand;
            }
        }

        /// <summary>
        /// Returns the status of the command.
        /// This command is disabled when the active document is null
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Disabled when there is no active document or when it is not a FreewayDocument.
                if (Application.ActiveDocument != null)
                {
                    return Application.ActiveDocument is FreewayDocument;
                }

                return false;
            }
        }

        /// <summary>
        /// Property used to get drag cursor or set it.
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                // The cursor is built from the resource bytes only once.
                if (mCursor == null)
                {
                    MemoryStream memoryStream = new MemoryStream(Freeway.Properties.FreewayResource.MoveDimensionCursor);
                    mCursor = new System.Windows.Forms.Cursor(memoryStream);
                    // The stream is closed only after the Cursor has been built from it.
                    memoryStream.Close();
                }

                return mCursor;
            }
        }

        /// <summary>
        /// Selection event handler for Preselect
        /// </summary>
        /// <param name="context"></param>
        protected void selectionEvents_OnSelectionEventPreSelectPermitted(SelectionEventQueryContext context)
        {
            // Each link is null-checked, and the cursor changes only for a dimension while Select
            // is active.
            if (context != null && context.Selection != null && context.Selection.PathedObject != null
                && context.Selection.PathedObject.Object is Freeway3DADimension && Active(context.Document))
            {
                // The cursor is set on the application's active document window, not on the window
                // of context.Document.
                Application.ActiveDocument.DefaultWindow.MDIChild.Cursor = Cursor;
            }
        }

        /// <summary>
        /// Selection event handler for OnDrag Permitted
        /// </summary>
        /// <param name="context"></param>
        protected void selectionEvents_OnSelectionEventDragPermitted(DragEventQueryContext context)
        {
            if (context != null && Active(context.Document))
            {
                // A null or empty selection leaves IsPermitted untouched.
                if (context.Selection != null && context.Selection.Empty == false)
                {
                    // Only the primary selection's object decides whether drag is permitted; the
                    // other selections are examined in SelectBeforeDrag.
                    Freeway3DADimension freeway3DADimension = context.Selection.PathedObject.Object as Freeway3DADimension;

                    if (freeway3DADimension != null)
                    {
                        FreewayDocument freewayDocument = context.Document as FreewayDocument;

                        if (freewayDocument != null)
                        {
                            // Drag is permitted only for a dimension inside a FreewayDocument.
                            context.IsPermitted = true;
                            // Apply select before drag
                            if (SelectBeforeDrag(context))
                            {
                                context.SelectBeforeDrag = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selection event handler for OnSelect
        /// </summary>
        /// <param name="context"></param>
        protected void selectionEvents_OnSelectionEventSelect(SelectionEventContext context)
        {
            if (context != null && Active(context.Document))
            {
                Freeway3DADimension freeway3DADimension = context.Selection.PathedObject.Object as Freeway3DADimension;
                if (freeway3DADimension != null)
                {
                    FreewayDocument freewayDocument = context.Document as FreewayDocument;
                    if (freewayDocument != null)
                    {
                        // Every select of a dimension adds a new manipulator for the document.
                        context.Document.Manipulators.AddManipulator(new Reposition3DADimensionManipulator(freewayDocument));
                    }
                }
            }
        }

        /// <summary>
        /// Selection event handler for OnUnSelect
        /// </summary>
        /// <param name="context"></param>
        protected void selectionEvents_OnSelectionEventUnSelect(SelectionEventContext context)
        {
            if (context != null && Active(context.Document))
            {
                Freeway3DADimension freeway3DADimension = context.Selection.PathedObject.Object as Freeway3DADimension;
                if (freeway3DADimension != null)
                {
                    FreewayDocument freewayDocument = context.Document as FreewayDocument;
                    if (freewayDocument != null)
                    {
                        // ClearManipulators removes every manipulator on the document, not only
                        // the one added for this dimension.
                        context.Document.Manipulators.ClearManipulators();
                    }
                }
            }
        }
        
        /// <summary>
        /// Set the command type as single invocation command
        /// </summary>
        protected override void SetCommandType()
        {
            mCommandType = CommandType.SingleInvocationCommand;
        }

        private bool Active(Document document)
        {
            // True only when the active interactor's command is the select command; a null
            // document or no active interactor gives false.
            if (document != null)
            {
                Interactor interactor = document.Interactors.ActiveInteractor;
                if (interactor != null && interactor.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// To check any of the selected object is selected and should be selected before drag
        /// </summary>
        /// <param name="context"></param>
        public bool SelectBeforeDrag(DragEventQueryContext context)
        {
            // A null context yields a null document and so false.
            Document document = context != null ? context.Document : null;

            if (document != null)
            {
                foreach (Selection selection in context.Selections)
                {
                    // if Selection is not in the selectionset
                    if (((document.SelectionSet.Contains(selection.PathedObject)) == false) && selection.PathedObject.Object is Freeway3DADimension)  
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// To Check whether the command is interrupting
        /// </summary>
        /// <returns></returns>
        public override bool IsInterrupting()
        {
            return false;
        }
    }
}
