/*
 * Implements the Edit Paste command and a shared base for clipboard commands, which exposes the
 * application clipboard, the active sketch and the active component. The paste command decides
 * whether paste is offered through three routes: the selection-based context menu query, the
 * non-selection context menu query and the application's paste-permitted event. The non-selection
 * query reuses the permitted-event logic. When the application raises its paste event, the command
 * runs Execute unless the clipboard's 2D or 3D geometry does not suit whether a sketch is active.
 * OnExecute sets IsInteractorBased from the clipboard content type and from any favorites target,
 * and CreateCommandInteractor picks the matching paste interactor. ExecuteCommand runs a favorites
 * paste request and clears the clipboard after an error or after pasting a cut.
 */
using System;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Inferencing;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Util;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.Browser;

namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands
{
    /// <summary>
    /// Base for clipboard commands. It is not interactor-based by default and gives derived
    /// commands typed access to the clipboard and to the active creation context.
    /// </summary>
    abstract class ClipboardCommand : FreewayCommand
    {
        public ClipboardCommand(Application application)
            : base(application)
        {
            // PasteObjectsCommand.OnExecute reassigns this flag before every run, so this value
            // only matters until the first execution.
            IsInteractorBased = false;
        }

        /// <summary>
        /// Set the command type to Support dynamic update status of Ctx
        /// </summary>
        protected override void SetCommandType()
        {
            // The Pencil type is what later gets cast to int and passed into every CtxMenuCmdInfo
            // this command registers.
            mCommandType = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.CommandType.Pencil;
        }


        protected FreewayClipboard FreewayClipboard
        {
            get
            {
                // The 'as' cast yields null when the application clipboard is not a
                // FreewayClipboard, and callers in this file dereference it without checking.
                return Application.Clipboard as FreewayClipboard;
            }
        }


        protected Sketch ActiveSketch
        {
            get
            {
                // Null when the active document is not a FreewayDocument or has no 3D sheet;
                // otherwise the creation context's sketch, which may itself be null.
                FreewayDocument fwDoc = Application.ActiveDocument as FreewayDocument;
                if (fwDoc != null && fwDoc.Sheet3D != null)
                {
                    return fwDoc.Sheet3D.Freeway3DCreationContext.ActiveSketch;
                }

                return null;
            }
        }


        /// <summary>
        /// The active (model's) component
        /// </summary>
        protected FreewayComponent ActiveComponent
        {
            // Reads from a 3D sheet's creation context when the active sheet is a FreewaySheet3D;
            // any other sheet is treated as a FreewaySheet2D and its model's component definition
            // is used. The result is null when the context or model is missing or the object is
            // not a FreewayComponent.
            get
            {
                FreewayComponent comp = null;

                Sheet sheet = Application.ActiveDocument.ActiveSheet;

                if (sheet is FreewaySheet3D)
                {
                    FreewaySheet3D sheet3d = sheet as FreewaySheet3D;
                    if (sheet3d.Freeway3DCreationContext != null)
                    {
                        comp = sheet3d.Freeway3DCreationContext.ActiveComponent as FreewayComponent;
                    }
                }
                else
                {
                    FreewaySheet2D sheet2d = sheet as FreewaySheet2D;
                    if (sheet2d.FreewayModel2D != null)
                    {
                        comp = sheet2d.FreewayModel2D.ComponentDefinition as FreewayComponent;
                    }
                }

                return comp;
            }
        }
    }

    // Edit | Paste command.  This command is complement to the Copy command and allows 
    // edit operations (paste) to be performed anywhere within the document editing 
    // session (or with other document editing session, if more than one document 
    // editing sessions are allowed).
    //
    class PasteObjectsCommand : ClipboardCommand
    {
        /// <summary>
        /// Subscribes to the non-selection context menu query and to the application's
        /// paste-permitted and paste events; the handlers stay attached for the life of this
        /// command object.
        /// </summary>
        public PasteObjectsCommand(Application app) : base(app)
        {
            CtxMenuManager.OnCtxMenuNonSelBasedQuery += new CtxMenuNonSelBasedCmeQueryHandler(CtxMenuManager_OnCtxMenuNonSelBasedQuery);

            app.ApplicationEvents.OnApplicationEventPastePermitted += new ApplicationEventClipboardQueryContextHandler(ApplicationEvents_OnApplicationEventPastePermitted);
            app.ApplicationEvents.OnApplicationEventClipboardPaste += new ApplicationEventClipboardPasteContextHandler(ApplicationEvents_OnApplicationEventClipboardPaste);            
        }
        
        public override bool Enabled
        {
            get
            {
                // A disabled base state wins outright; the clipboard checks below can only turn
                // the command off, never on.
                bool incomingValue = base.Enabled;         
                if (incomingValue == false)
                    return incomingValue;

                if (FreewayClipboard.SeedObjects.Count == 0)
                    return false;

                // A cut made for a drag operation is not offered as a paste.
                if (FreewayClipboard.CutObjects.Count > 0 && FreewayClipboard.CutForDrag)
                    return false;

                // Cut bodies may only be pasted back into the document they came from, the same
                // rule the context menu query and the permitted event enforce.
                if (FreewayClipboard.CutObjects.Count > 0 && 
                    FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Body &&
                    FreewayClipboard.SourceDocument != Application.ActiveDocument)
                    return false;
                
                return true;
            }
        }
        
        /// <summary>
        /// Cut/Copy/Paste commands work based in two different seed types: 
        /// a) Based in selection set (CtxMenuSelQuery)  - pull down menus, F5 paste, etc - OnCtxMenuQuery
        /// b) Based in context button seed               - non selection context mention menus, etc - CtxMenuNonSelBasedQuery
        /// </summary>
        /// <param name="queryCtx"></param>
        protected override void OnCtxMenuQuery(CtxMenuCmdQuery queryCtx)
        {
            // Nothing to paste, or no selection to paste against, means no menu entry is
            // registered.
            if (FreewayClipboard.SeedObjects.Count == 0) return;

            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            SelectionSet selSet = doc.SelectionSet;
            if (selSet.Count == 0) return;
            
            if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Body &&
                FreewayClipboard.IsCut && FreewayClipboard.SourceDocument != doc)
            {
                return;
            }
            
            PathedObject obj0 = selSet[0];
            bool addInterest = false;

            // Sketch content qualifies if any selected object is sketch geometry, or if the single
            // selected object is a face, work plane or sketch geometry. For example, two selected
            // faces with no sketch geometry give no interest.
            if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Sketch)
            {
                if (SelectionHasSketchEntities(selSet))
                {
                    addInterest = true;
                }
                else if (selSet.Count == 1)
                {
                    if (obj0.Object is FreewayFace ||
                        obj0.Object is WorkPlane ||
                        obj0.Object is SketchGeometry)
                    {
                        addInterest = true;
                    }
                }
            }
            else if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Body ||
                FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.CopyComponent)
            {
                // Bodies and component copies need exactly one selected object, and it must be a
                // ComponentInstance.
                if (selSet.Count > 1) return;

                if (obj0.Object is ComponentInstance)
                {
                    addInterest = true;
                }
            }
            else if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.FaceSetCache)
            {
                if (selSet.Count > 1) return;

                if (obj0.Object is FreewayFace)
                {
                    // Only the first seed is checked, and it must be a face set cache for the
                    // selected face to qualify.
                    FIFaceSetCache cache = FreewayClipboard.SeedObjects[0].Object as FIFaceSetCache;
                    if (cache != null)
                    {
                        addInterest = true;                       
                    }
                }
            }     

            // Interest is registered under this command's identifier and the Pencil type cast to
            // int.
            if (addInterest == true)                           
                queryCtx.AddInterest(
                    new CtxMenuCmdInfo(UniqueIdentifier, (int)mCommandType)); 
        }
        
        /// <summary>
        /// Returns true on the first sketch geometry found; an empty set returns false.
        /// </summary>
        private bool SelectionHasSketchEntities(SelectionSet selSet)
        {
            foreach (PathedObject po in selSet)
            {
                if (po.Object is SketchGeometry)
                    return true;
            }

            return false;
        }
               
        /// <summary>
        /// Event driven handler querying whether or not editing operation PASTE
        /// should be permitted under current conditions...
        /// </summary>
        /// <param name="queryCtx"></param>
        protected virtual void CtxMenuManager_OnCtxMenuNonSelBasedQuery(CtxMenuNonSelBasedQuery queryCtx)
        {
            // The context is created as the base type, so the browser cast in the permitted
            // handler yields null and the context-menu rules apply to the active document.
            ApplicationEventClipboardQueryContext context = new ApplicationEventClipboardQueryContext(Application, Application.ActiveDocument);
            ApplicationEvents_OnApplicationEventPastePermitted(context);

            if (context.IsPermitted == true)
                queryCtx.AddInterest(new CtxMenuCmdInfo(UniqueIdentifier, (int)mCommandType));
        }



        /// <summary>
        /// Runs the paste unless the clipboard holds AutoCAD geometry that does not
        /// suit the current sketch state
        /// </summary>
        /// <param name="context"></param>
        private void ApplicationEvents_OnApplicationEventClipboardPaste(ApplicationEventClipboardPasteContext context)
        {
                       
                FreewayDocument doc = context.Document as FreewayDocument;
                // Skips the paste when a sketch is active and the clipboard holds 2D geometry, or
                // when no sketch is active and it holds 3D geometry. With an active sketch and
                // only 3D geometry, Execute runs.
                if ((doc.Sheet3D.Freeway3DCreationContext.ActiveSketch != null && AutoCADGeometryUti.HasAutoCAD2DGeometry()) ||
                    doc.Sheet3D.Freeway3DCreationContext.ActiveSketch == null && AutoCADGeometryUti.HasAutoCAD3DGeometry())
                {
                    return;                
                }

            Execute();
        }



        /// <summary>
        /// Determine whether editing state is permitting PASTE operation to take place...
        /// </summary>
        /// <param name="context"></param>
        internal void ApplicationEvents_OnApplicationEventPastePermitted(ApplicationEventClipboardQueryContext context)
        {
            FreewayDocument doc = context.Document as FreewayDocument;
            // Defaults to refused, so every early return below leaves paste disallowed.
            context.IsPermitted = false;

            bool isApplicable = false;
            Interactor ia;
            if (doc != null)
            {
                ia = doc.Interactors.ActiveInteractor;
                if (ia != null)
                {
                    // Paste is considered only while the active interactor belongs to the select
                    // command or to this paste command itself.
                    isApplicable = ia.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect ||
                                   ia.Command.UniqueIdentifier == UniqueIdentifier;
                }
            }
            
            if (isApplicable == false)
                return;

            if (FreewayClipboard.SeedObjects.Count == 0)
                return;

            if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Body)
            {
                if (FreewayClipboard.IsCut == true && FreewayClipboard.SourceDocument != doc)
                    return;

                // More than one seed solid body is refused, whatever the target.
                if (FreewayClipboard.GetSeedSolidBodyCount() > 1)
                    return;
            }
            

            // A browser context carries the invoking command ID and the browser object under the
            // cursor; other contexts go to the context-menu branch below.
            BrowserClipboardQueryContext cntx = context as BrowserClipboardQueryContext;

            if (cntx != null)
            {
                switch (cntx.CommandID)
                {
                    // New-component paste needs the same document, component-copy content, and a
                    // target browser object that is not one of the cut objects; a null target is
                    // allowed.
                    case Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.PasteNewComponentCommand :
                    {
                        if (FreewayClipboard.SourceDocument != doc)
                            return;

                        if (FreewayClipboard.ContentType != FreewayClipboard.ClipboardContentType.CopyComponent)
                            return;

                        if (cntx.ContextBrowserObject != null)
                        {
                            foreach (PathedObject po in FreewayClipboard.CutObjects)
                            {
                                if (po.Object == cntx.ContextBrowserObject.Object)
                                {
                                    return;
                                }
                            }
                        }

                        // allow paste only if the target is not one of the cut objects
                        context.IsPermitted = true;

                        return;
                    }

                    // This command never permits the geometry-paste command ID.
                    case Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.PasteAutoCADGeomCommand :
                    {
                        return;
                    }
                }
                
                // handle context button interactions with browser ////////
                if (cntx.ContextBrowserObject.Object is Bodies)
                {
                    context.IsPermitted = false;                    
                    return;
                }

                if (cntx.ContextBrowserObject.Object is Sketch)
                {
                    // Sketches accept only sketch content.
                    context.IsPermitted = FreewayClipboard.HasContent(FreewayClipboard.ClipboardContentType.Sketch);
                    return;
                }

                if (cntx.ContextBrowserObject.Object is ComponentInstance)
                {
                    if (FreewayClipboard.HasContent(FreewayClipboard.ClipboardContentType.Body))
                    {
                        ComponentInstance instance = cntx.ContextBrowserObject.Object as ComponentInstance;
                        FreewayBody seedBody = FreewayClipboard.SeedObjects[0].Object as FreewayBody;
                        ComponentDefinition bodyParent = seedBody.Owner as ComponentDefinition;
                        // A cut body whose owner is this instance's definition would be pasted
                        // back where it came from, so it is refused.
                        if (bodyParent == instance.Child && FreewayClipboard.IsCut)
                        {
                            return;
                        }

                        FreewayComponent comp = instance.Child as FreewayComponent;
                        // A component that already has a solid body cannot take another solid body
                        // from the clipboard.
                        if (comp.SolidBody != null && FreewayClipboard.HasSolidBody)
                        {
                            context.IsPermitted = false;
                            return;
                        }
                    }
                    
                    // Body, mesh or component-copy content is accepted on an instance that passed
                    // the checks above.
                    context.IsPermitted = FreewayClipboard.HasContent(FreewayClipboard.ClipboardContentType.Body) ||
                                          FreewayClipboard.HasContent(FreewayClipboard.ClipboardContentType.Mesh) ||
                                          FreewayClipboard.HasContent(FreewayClipboard.ClipboardContentType.CopyComponent);
                    return;
                }

                if (cntx.ContextBrowserObject.Object is FreewaySurfaceGroup)
                {
                    if (FreewayClipboard.HasContent(FreewayClipboard.ClipboardContentType.Body))
                    {
                        FreewaySurfaceGroup group = cntx.ContextBrowserObject.Object as FreewaySurfaceGroup;
                        FreewayBody seedBody = FreewayClipboard.SeedObjects[0].Object as FreewayBody;
                        FreewaySurfaceGroup seedGroup = seedBody.Group;
                        // A seed body with no group is refused, as is a cut back into its own
                        // group.
                        if (seedGroup == null || (seedGroup == group && FreewayClipboard.IsCut))
                        {
                            return;
                        }
                    }

                    // Surface groups accept body or component-copy content but not mesh.
                    context.IsPermitted = FreewayClipboard.HasContent(FreewayClipboard.ClipboardContentType.Body) ||
                                          FreewayClipboard.HasContent(FreewayClipboard.ClipboardContentType.CopyComponent);
                    return;
                }
            }
            // handle context menu interactions ////

            else if (FreewayClipboard.HasContent(FreewayClipboard.ClipboardContentType.Body))
            {
                // Context menu path: bodies may only be pasted into an active component that has
                // no bodies yet. An active sheet that is not a FreewaySheet3D is refused.
                ModelSheet3D ms3d = doc.ActiveSheet as ModelSheet3D;
                FreewaySheet3D fs3d = ms3d as FreewaySheet3D;
                if (fs3d == null)
                    return;
                // A null active component, or one without bodies, falls through and is permitted.
                ComponentDefinition target = fs3d.Freeway3DCreationContext.ActiveComponent;
                if (target != null && target.Bodies.Count > 0)
                {
                    context.IsPermitted = false;
                    return;
                }
            }

            // Reached by browser objects of any type not handled above, by non-body content on the
            // context-menu path, and by bodies whose target component is empty.
            context.IsPermitted = true;
        }
  

        //================================================
        //OVERRIDES:
        //================================================
        public override string UniqueIdentifier
        {
            get
            {
                // Context menu registrations and the permitted check compare against this
                // identifier.
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.PasteObjectsCommand;
            }
        }

        protected override void OnExecute()
        {
            PasteCommandContext pasteCtx = ExecuteContext as PasteCommandContext;
            if (pasteCtx != null)
            {
                // A paste whose target, source parent or target parent is a favorites folder runs
                // without an interactor, whatever the clipboard holds.
                if ((pasteCtx.TargetInstance.Object is FreewayFavorites) ||
                    (pasteCtx.SourceParent != null && pasteCtx.SourceParent.Object is FreewayFavorites) ||
                    (pasteCtx.TargetParent != null && pasteCtx.TargetParent.Object is FreewayFavorites))
                {
                    IsInteractorBased = false;

                    base.OnExecute();

                    return;
                }
            }

            // These five content types are the ones CreateCommandInteractor builds an interactor
            // for; any other content runs non-interactively.
            if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Sketch ||
                FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Body ||
                FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Mesh ||
                FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.CopyComponent ||
                FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.FaceSetCache)
            {
                IsInteractorBased = true;
            }
            else
            {
                IsInteractorBased = false;
            }
            
            base.OnExecute();
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            // Without a paste context, the drop goes to the current selection, with no explicit
            // target and no invoked command ID.
            BrowserUtil.DropPointPosition dropPosition = BrowserUtil.DropPointPosition.CurrentSelection;
            PathedObject target = null;
            string invokedCommandID = null;

            PasteCommandContext pasteCtx = ExecuteContext as PasteCommandContext;
            if (pasteCtx != null)
            {
                dropPosition = pasteCtx.DropPosition;
                target = pasteCtx.TargetInstance;
                invokedCommandID = pasteCtx.InvokedCommandId;
            }

            if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Sketch)
            {
                // Sketch paste receives the target as given, which may be null, and no drop
                // position.
                return new PasteSketchEntitiesInteractor(base.Application, doc, this, target);
            }

            if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Body)
            {
                // With no explicit target, a ComponentInstance that is first in the selection
                // becomes the target; otherwise the target stays null.
                if (target == null || target.Object == null)
                {
                    if (doc.SelectionSet.Count > 0)
                    {
                        if (doc.SelectionSet[0].Object is ComponentInstance)
                        {
                            target = doc.SelectionSet[0];
                        }
                    }
                }
                return new PasteBodiesInteractor(base.Application, doc, this, target, dropPosition);
            }

            if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.Mesh)
            {
                if (target == null || target.Object == null)
                {
                    if (doc.SelectionSet.Count > 0)
                    {
                        if (doc.SelectionSet[0].Object is ComponentInstance)
                        {
                            target = doc.SelectionSet[0];
                        }
                    }
                }
                return new PasteMeshBodiesInteractor(base.Application, doc, this, target, dropPosition);
            }

            if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.CopyComponent)
            {
                if (target == null || target.Object == null)
                {
                    if (doc.SelectionSet.Count > 0)
                    {
                        if (doc.SelectionSet[0].Object is ComponentInstance)
                        {
                            target = doc.SelectionSet[0];
                        }
                    }
                }
                bool isPasteComponent = false;
                // A paste invoked through the new-component command creates a new component rather
                // than adding instances to the target.
                if (invokedCommandID == Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.PasteNewComponentCommand)
                {
                    isPasteComponent = true;
                }
                return new PasteCompInstancesInteractor(base.Application, doc, this, target, isPasteComponent, dropPosition);
            }

            if (FreewayClipboard.ContentType == FreewayClipboard.ClipboardContentType.FaceSetCache)
            {
                // Face set paste takes neither a target nor a drop position.
                return new PasteFaceSetCommandInteractor(base.Application, doc, this);
            }

            // Reached only for content types outside the set OnExecute marks as interactor-based.
            return null;
        }
        
        protected override void ExecuteCommand(ref PlugIns.Objects.FreewayStatus status)
        {
            // This is null when the command was not run with a PasteCommandContext, and it is
            // passed to the request as is.
            PasteCommandContext pasteCtx = ExecuteContext as PasteCommandContext;

            status = new PlugIns.Objects.FreewayStatus();

            // Check if paste in favorites folder
            PasteInFavoritesRequest pasteRequest = new PasteInFavoritesRequest(pasteCtx);    
            // The request reports its result through the shared status object created just above.
            pasteRequest.Execute(ref status);

            // on error, clear the clipboard and abort the command
            if(status.IsError())
            {
                // On error the whole clipboard is cleared, the command is aborted, and the execute
                // context is dropped so a later run does not reuse it.
                FreewayClipboard.Clear();
                base.AbortCommand();
                base.ExecuteContext = null;
                return;            
            }

            //pasted successfully - clear if IsCut
            if (FreewayClipboard.IsCut)
            {
                // A copy stays on the clipboard for repeated pastes, while a cut is cleared so it
                // cannot be pasted twice.
                FreewayClipboard.Clear();
            }

            // The command is ended only on the success path; the error path aborts instead.
            base.EndCommand();
        }
    }
}
