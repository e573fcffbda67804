/*
 * Decides whether a cut is allowed and carries it out for the objects selected in a Freeway
 * document. The constructor hooks two application events: the cut-permitted query runs a selection
 * check, and the cut event calls Execute. ExecuteCommand builds the list of pathed objects to cut
 * and hands it to a CutObjectsRequest, then ends or aborts the command depending on the status.
 * OnCtxMenuQuery repeats the cut-permitted selection rules on the active document's selection to
 * decide whether the command appears in the context menu. Both checks accept at most one solid
 * body and never a mix of object types, except for sketch geometry.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
  
namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands
{
    class CutObjectsCommand : ClipboardCommand
    {
        public CutObjectsCommand(Application app)
            : base(app)
        {
            // Runs in the constructor, so each instance built adds its own pair of handlers to the
            // application's events.
            app.ApplicationEvents.OnApplicationEventCutPermitted += new ApplicationEventClipboardQueryContextHandler(ApplicationEvents_OnApplicationEventCutPermitted);
            app.ApplicationEvents.OnApplicationEventClipboardCut += new ApplicationEventClipboardCutContextHandler(ApplicationEvents_OnApplicationEventClipboardCut);
        }      
        
		
        public override String UniqueIdentifier
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.CutObjectsCommand;
            }
        }
        private void ApplicationEvents_OnApplicationEventClipboardCut(ApplicationEventClipboardCutContext context)
        {
            // The event context is not used here; the objects to cut come from ExecuteContext or
            // the document selection inside ExecuteCommand.
            Execute();
        }
        private void ApplicationEvents_OnApplicationEventCutPermitted(ApplicationEventClipboardQueryContext context)
        {
            FreewayDocument doc = context.Document as FreewayDocument;
            System.Diagnostics.Debug.Assert(doc != null);

            /// Always set flag to False in the XXXXXEventCutPermted event            
            context.IsPermitted = false;

            // Cut is only offered while the active interactor is running the select command; with
            // no document or no active interactor the flag stays false and the handler leaves
            // IsPermitted false.
            bool isCommandValid = false;
            if (doc != null)
            {
                Interactor interactor = doc.Interactors.ActiveInteractor;
                if (interactor != null)
                {
                    isCommandValid = interactor.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect;
                }
            }
            if (!isCommandValid)
            {
                return;
            }
            context.IsPermitted = false;

            SelectionSet gatherSelSet = null;
            // Check the Event argument. if the event argument is of type BrowserClipboardQueryContext, then
            // gather the selection set from the browser                
            BrowserClipboardQueryContext clipBdQueryContext = context as BrowserClipboardQueryContext;
            if (clipBdQueryContext != null)
            {
                // A browser query builds a one-element set with just the clicked browser object,
                // so the document's own selection is not consulted on this path.
                gatherSelSet = new FreewaySelectionSet(doc.Application, doc, "browserSelection");
                gatherSelSet.Add(clipBdQueryContext.ContextBrowserObject);
            }
            else
            {
                gatherSelSet = doc.SelectionSet;
            }

            // An empty selection leaves IsPermitted false.
            if (gatherSelSet.Count == 0)
            {
                return;
            }

            Object refObj = null;
            int bodyCount = 0;

            // The first accepted object becomes the reference type, and every later object must
            // match it. For example, with a solid body, then a surface body, then another solid
            // body, bodyCount goes 1, 1, 2, and the third object ends the check with cut refused.
            foreach (PathedObject s in gatherSelSet)
            {
                // Only these kinds are accepted; a face on a profile body, or any other object,
                // refuses the cut at once through the else branch.
                if (s.Object is ComponentInstance ||
                    s.Object is FreewayBody ||
                    s.Object is SketchGeometry ||
                    s.Object is FreewayFeature ||
                    (s.Object is FreewayFace && !IsFaceProfile(s.Object as FreewayFace)))
                {
                    if (refObj == null) /// This is the first object/body
                    {
                        refObj = s.Object;
                        FreewayBody body = refObj as FreewayBody;
                        if (body != null && body.IsSolid())
                        {
                            bodyCount++; /// only if it is solid do we increment the body count;
                        }
                        continue;
                    }
                    // Any two sketch geometry objects may be cut together even when their concrete
                    // classes differ, so this test comes before the exact type comparison.
                    if (refObj is SketchGeometry && s.Object is SketchGeometry)
                    {
                        continue;
                    }

                    // GetType compares exact runtime classes, so a subclass and its base class
                    // count as different types here.
                    if (refObj.GetType() != s.Object.GetType()) /// Different type of object being cut.
                    {
                        return;
                    }
                    // For matching objects that are not bodies, the loop simply moves on; only
                    // bodies have a count limit.
                    if (refObj is FreewayBody)
                    {
                        FreewayBody body = s.Object as FreewayBody;
                        if (body.IsSolid())
                        {
                            bodyCount++;
                        }
                        if (bodyCount <= 1)
                        {
                            continue;
                        }
                        return;
                    }                    
                }
                else
                {
                    return;
                }
            }

            // Reached only when every object in the set passed the checks above.
            context.IsPermitted = true;
            return;
        }
        /// <summary>
        /// A face counts as a profile when its payload's body is a ProfileBody; a face with no
        /// payload is never a profile.
        /// </summary>
        private bool IsFaceProfile(FreewayFace face)
        {
            if (face.Payload != null)
            {
                if ((face.Payload.Body as FreewayBody).BodyType == FreewayBodyType.ProfileBody)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Widens a context-menu cut: when the clicked object is a body in a surface group, every
        /// other selected body in that same group is appended, so the grouped bodies are cut
        /// together.
        /// </summary>
        private void AddAnyOtherSelectedBodies(FreewayDocument doc, IStorageObject contextObj, ref List<PathedObject> objectsToCut)
        {
            FreewayBody body = contextObj as FreewayBody;
            if (body == null || body.Group == null)
            {
                return;
            }
            FreewaySurfaceGroup group = body.Group;
            SelectionSet set = doc.SelectionSet;
            foreach(PathedObject pathedObject in set)
            {                
                Object obj = pathedObject.Object;                
                if (obj is IStorageObject)
                {
                    FreewayBody cutBody = obj as FreewayBody;
                    // The reference comparison keeps the clicked body from being added twice,
                    // because the caller has already put it in the list.
                    if ((cutBody != null) && (cutBody != body) && (cutBody.Group == group))
                    {
                        objectsToCut.Add(pathedObject);
                    }
                }
            }

        }
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            // keepReferences stays false unless the context-menu path supplies a value.
            List<PathedObject> objectsToCut = new List<PathedObject>();
            Boolean keepReferences = false;

            FreewayDocument doc = null;
            object[] listExecuteContext = base.ExecuteContext as object[];

            // The three-element array is read as document, pathed object under the pointer, and
            // keepReferences flag, in that order.
            if (listExecuteContext != null && listExecuteContext.Length == 3) /// Third element is added in the ctx menu command. Otherwise it is from the tools.
            {
                // All the objects are cut from the FreewayDocument where the selection is.
                // cutContext contains the pathed object under the mouse pointer 
                doc = listExecuteContext[0] as FreewayDocument;
                System.Diagnostics.Debug.Assert(doc != null);
                PathedObject cutContextObj = listExecuteContext[1] as PathedObject;
                // If the pointer was over an IStorageObject object
                // then that object is added to the list of selected 
                // objects to cut
                IStorageObject contextObj = (cutContextObj as PathedObject).Object as IStorageObject;      
                // When the object under the pointer is not an IStorageObject, the list stays empty
                // and the command aborts below. On this path, selected objects outside the clicked
                // body's group are not added.
                if (contextObj != null)
                {
                    objectsToCut.Add(cutContextObj);

                    /// When subcomponents are being cut, we need to check if there are other bodies
                    /// which are in the selection set. For example if there are multiple bodies
                    /// exploded from the same component, we should cut all of them asa  unit.
                    AddAnyOtherSelectedBodies(doc, contextObj, ref objectsToCut);
                }
                
                // The unboxing cast requires the third element to be a boxed bool and throws
                // otherwise.
                keepReferences = (bool)listExecuteContext[2];
            }
            else
            {
                // If not executed from the context menu, get selected objects here..
                doc = base.Application.ActiveDocument as FreewayDocument;
                // From this branch every IStorageObject in the active document's selection is cut,
                // and references are not kept.
                SelectionSet selSet = doc.SelectionSet;
                foreach (PathedObject s in selSet)
                {
                    Object obj = s.Object;                    
                    if (obj is IStorageObject)
                    {
                        objectsToCut.Add(s);
                    }
                }
            }
            // If there are objects to cut then cut them
            if (objectsToCut.Count > 0)
            {
                // First create a cut objects request
                Autodesk.Catalyst.Freeway.Components.ClipboardRequests.CutObjectsRequest cutRequest
                    = new Components.ClipboardRequests.CutObjectsRequest(doc, objectsToCut, keepReferences);
                // Then execute it with the status block
                cutRequest.Execute(ref status);

                // On success the selection is cleared, since it may still hold the objects just
                // cut, and the command ends. A failed request, or an empty list, falls through to
                // AbortCommand.
                if (status.IsOK())
                {
                    doc.SelectionSet.Clear();
                    base.EndCommand();
                    return;
                }
            }
            /// Not ok
            base.AbortCommand();
        }

        /// <summary>
        /// Applies the same type and solid-body rules as the cut-permitted handler to the active
        /// document's selection. It does not check the active interactor or a browser context.
        /// </summary>
        protected override void OnCtxMenuQuery(CtxMenuCmdQuery queryCtx)
        {
            var doc = base.Application.ActiveDocument as FreewayDocument;
            var selSet = doc.SelectionSet;            
            int bodyCount = 0;
            Object refObj = null;

            // An empty selection skips this loop and still registers the menu entry.
            foreach (PathedObject s in selSet)
            {
                if (s.Object is ComponentInstance ||
                    s.Object is FreewayBody ||
                    s.Object is SketchGeometry ||
                    s.Object is FreewayFeature ||                    
                    (s.Object is FreewayFace && !IsFaceProfile(s.Object as FreewayFace)))
                {
                    if (refObj == null) /// This is the first object/body
                    {
                        refObj = s.Object;
                        FreewayBody body = refObj as FreewayBody;
                        if (body != null && body.IsSolid())
                        {
                            bodyCount++; /// only if it is solid do we increment the body count;
                        }
                        continue;
                    }
                    if(refObj is SketchGeometry && s.Object is SketchGeometry)
                    {
                        continue;
                    }

                    if (refObj.GetType() != s.Object.GetType()) /// Different type of object being cut.
                    {                        
                        return;
                    }
                    if (refObj is FreewayBody)
                    {
                        FreewayBody body = s.Object as FreewayBody;
                        if (body.IsSolid())
                        {
                            bodyCount++;
                        }
                        if (bodyCount <= 1)
                        {
                            continue;
                        }
                        return;
                    }                    
                }
                else
                {                    
                    return;
                }
            }
            // Reached only when every selected object passed. The entry is registered under this
            // command's UniqueIdentifier and mCommandType.
            queryCtx.AddInterest(new CtxMenuCmdInfo(this.UniqueIdentifier, (int)mCommandType));            
        }  
    }
}
