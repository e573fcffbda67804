/*
 * Decides whether the current selection, or a single browser object, may be copied, and when a
 * copy runs it gathers the objects and submits a CopyObjectsRequest. The constructor hooks two
 * application events: a copy-permitted query and a clipboard copy. The query handler requires the
 * select command to be the active interactor, then passes a selection set to
 * IsCopyAllowedOnSelection, which sorts its objects into typed lists through
 * ExtractObjectsToCopyFromSelSet and applies rules on which mixes are allowed. ExecuteCommand
 * takes its objects either from an argument array in ExecuteContext or from the active document's
 * selection set, which it also prunes. The context-menu query reuses the permission handler.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;

namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands
{
    internal class CopyObjectsCommand : ClipboardCommand
    {
        /// <summary>
        /// Both handlers are attached to the application's event source here; nothing shown
        /// detaches them.
        /// </summary>
        public CopyObjectsCommand(Autodesk.Catalyst.Components.Framework.Objects.Application application) : base(application)
        {
            application.ApplicationEvents.OnApplicationEventCopyPermitted += ApplicationEvents_OnApplicationEventCopyPermitted;
            application.ApplicationEvents.OnApplicationEventClipboardCopy += ApplicationEvents_OnApplicationEventClipboardCopy;
        }

        /// <summary>
        /// The event context is not used; the command works from its own ExecuteContext or the
        /// active document's selection.
        /// </summary>
        void ApplicationEvents_OnApplicationEventClipboardCopy(ApplicationEventClipboardCopyContext context)
        {
            Execute();
        }

        void ApplicationEvents_OnApplicationEventCopyPermitted(ApplicationEventClipboardQueryContext context)
        {
            var doc = context.Document as FreewayDocument;
            // Starting at false means every early return below leaves the copy refused.
            context.IsPermitted = false;
            var isActiveCmd = false;

            if (doc != null)
            {
                var activeInteractor = doc.Interactors.ActiveInteractor;
                if (activeInteractor != null)
                {
                    // Copy is possible only while the select command is the active interactor; a
                    // null document or no active interactor also refuses.
                    isActiveCmd = (activeInteractor.Command.UniqueIdentifier == Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandSelect);
                }
            }

            if (isActiveCmd == false) return;

            context.IsPermitted = false;
            var selSet = (SelectionSet) null;
            //Check if browser selection, create a fake selection set to determine if supported objects copy is valid

            var browserQueryContext = context as BrowserClipboardQueryContext;
            // A browser query is judged on just the one browser object, wrapped in a temporary
            // selection set, instead of the document's selection. The early return above ensures
            // doc is not null here.
            if (browserQueryContext != null)
            {
                selSet = new FreewaySelectionSet(doc.Application, doc, "browserSelection");
                selSet.Add(browserQueryContext.ContextBrowserObject);
                
            }
            else
            {
                selSet = doc.SelectionSet;
            }
            context.IsPermitted = IsCopyAllowedOnSelection(selSet);
        }

        /// <summary>
        /// Returns true only for allowed mixes. For example: two solid bodies give false; one solid
        /// plus non-solid bodies gives true; sketch geometry plus profile faces gives true; profile
        /// faces alone give false; feature faces alone give true. Feature faces are never checked
        /// against the other kinds, so they can accompany bodies or components.
        /// </summary>
        bool IsCopyAllowedOnSelection(SelectionSet selSet)
        {
            // An empty or null selection is refused before any sorting.
            if (selSet == null || selSet.Count == 0) return false;

            var sketchGeoms = new List<SketchGeometry>();
            var compInstances = new List<ComponentInstance>();
            var profileFaces = new List<FreewayFace>();
            var bodies = new List<FreewayBody>();
            var featureFaces = new List<TagIdType>();

            //given the incoming selSet, copy only when we know the mix of entities is conducive to paste-special 
            //eg. bodies (at most 1 solid) are sel => copy allowed
            ExtractObjectsToCopyFromSelSet(selSet, ref sketchGeoms, ref compInstances, ref bodies,
                                                                    ref profileFaces, ref featureFaces);

            //Case 1: Sketch only (no others supported)
            if (sketchGeoms.Count > 0)
            {
                // Sketch geometry may sit with profile and feature faces but not with components
                // or bodies.
                if (compInstances.Count > 0 || bodies.Count > 0)
                {
                    return false;
                }
            }
            //Case 2: Component only
            if (compInstances.Count > 0)
            {
                // Components exclude sketch geometry, profile faces and bodies.
                if (sketchGeoms.Count > 0 ||
                    profileFaces.Count > 0 || bodies.Count > 0)
                {
                    return false;
                }
            }

            //Case 3: Body only
            if (bodies.Count > 0)
            {
                if (profileFaces.Count > 0 || sketchGeoms.Count > 0 ||
                    compInstances.Count > 0)
                {
                    return false;
                }
                //cannot have more than 1 solid bodies selected to copy.
                var solidBodyCnt = 0;
                // The loop stops as soon as a second solid is counted, so two solids out of any
                // number of bodies refuse the copy.
                foreach (var body in bodies)
                {
                    if (body.IsSolid())
                    {
                        solidBodyCnt++;
                    }
                    if (solidBodyCnt > 1)
                    {
                        return false;
                    }
                }

                // Body selections end here; feature faces collected alongside them do not change
                // the result.
                return true;
            }

            //Case 4: profileFace + Sketch
            if (profileFaces.Count > 0)
            {
                // Profile faces are only copyable together with sketch geometry, so a selection of
                // profile faces alone is refused.
                if (sketchGeoms.Count == 0)
                {
                    return false;
                }

                if (compInstances.Count > 0 || bodies.Count > 0)
                {
                    return false;
                }
            }

            // Reached only without bodies; true when at least one sketch geometry, component or
            // feature face was collected.
            return (sketchGeoms.Count > 0 || compInstances.Count > 0 || bodies.Count > 0 || featureFaces.Count > 0);
        }

        /// <summary>
        /// Fills the lists from the selection in order. A feature is expanded to its face tags,
        /// skipping tags already listed. Sketch-profile bodies are silently dropped. Any object
        /// that is not a component, sketch geometry, body, profile face or feature face empties
        /// every list and stops, which makes IsCopyAllowedOnSelection refuse.
        /// </summary>
        void ExtractObjectsToCopyFromSelSet(SelectionSet selSet,
                                            ref List<SketchGeometry> sketchGeoms,
                                            ref List<ComponentInstance> compInstances,
                                            ref List<FreewayBody> bodies,
                                            ref List<FreewayFace> profileFaces,
                                            ref List<TagIdType> featureFaces)
        {
            foreach (var pathedSel in selSet)
            {
                var feature = pathedSel.Object as FreewayFeature;
                if (feature != null)
                {
                    // Tags are checked before adding so two features sharing a face contribute
                    // that tag once.
                    foreach (var face in feature.Faces)
                    {
                        if (featureFaces.Contains(face))
                        {
                            continue;
                        }
                        featureFaces.Add(face);
                    }
                    continue;
                }

                if (pathedSel.Object is ComponentInstance)
                {
                    compInstances.Add(pathedSel.Object as ComponentInstance);
                }
                else if (pathedSel.Object is SketchGeometry)
                {
                    sketchGeoms.Add(pathedSel.Object as SketchGeometry);
                }
                else if (pathedSel.Object is FreewayBody)
                {
                    var body = pathedSel.Object as FreewayBody;
                    // Sketch-profile bodies are neither collected nor treated as unsupported, so
                    // they do not block copying of the rest.
                    var isSketchProfileBody = (body.BodyType == FreewayBodyType.SketchProfileBody);

                    //dont allow to copy some bodies in 3d - revit-way. we wont see them
                    if (isSketchProfileBody == false)
                    {
                        bodies.Add(body);
                    }
                }
                else
                {
                    // Remaining objects are classified as faces by the body type of their payload:
                    // sketch-profile bodies give profile faces, regular bodies give feature faces.
                    var face = pathedSel.Object as Entity;
                    if (face != null && IsEntitySketchProfile(face))
                    {
                        profileFaces.Add((pathedSel.Object as FreewayFace));
                    }
                    else if (face != null && IsFeatureFace(face))
                    {
                        var fwFace = (pathedSel.Object as FreewayFace);
                        // A feature face is recorded by the face ID from its provider information,
                        // not by the face object.
                        var thisfwFaceProvider = (fwFace.ProviderInformation as FreewayProviderInformationForFace);
                        featureFaces.Add(thisfwFaceProvider.mFaceID);
                    }
                    else
                    {
                        //disallow ALL objects to be copied - eg. mixed content cannot be paste-special'ed..
                        sketchGeoms.Clear();
                        compInstances.Clear();
                        bodies.Clear();
                        profileFaces.Clear();
                        featureFaces.Clear();

                        // Returning here also skips every object after the unsupported one.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// This identifier is also the one registered with the context menu in OnCtxMenuQuery.
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.CopyObjectsCommand; }
        }

        /// <summary>
        /// Appends other selected bodies that share the context body's group. A context object that
        /// is not a body, or a body with no group, adds nothing.
        /// </summary>
        void AddAnyOtherSelectedBodies(FreewayDocument doc, IStorageObject contextObj,
            ref List<PathedObject> objectsToCopy)
        {
            var bodyObj = contextObj as FreewayBody;
            if (bodyObj == null || bodyObj.Group == null)
            {
                return;
            }
            var parentGrp = bodyObj.Group;
            var selSet = doc.SelectionSet;
            //look through app selection set, find & add any other selected bodies belonging to the same surface and add to the list
            foreach (var pathedObj in selSet)
            {
                var selObj = pathedObj.Object;
                if (!(selObj is IStorageObject))
                {
                    continue;
                }
                var selBodyObj = selObj as FreewayBody;
                if (selBodyObj == null)
                {
                    continue; //selection is either face or component
                }
                // The context body is already in the list, so it is skipped to avoid copying it
                // twice.
                if (selBodyObj == bodyObj)
                {
                    continue; //original obj
                }

                // Bodies from other groups are left out even when selected.
                if (selBodyObj.Group != parentGrp)
                {
                    continue;
                }
                objectsToCopy.Add(pathedObj);
            }
        }


        /// <summary>
        /// Collects objects from one of two sources, then aborts if none were found, otherwise
        /// submits the copy request and ends or aborts by its status.
        /// </summary>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            var objectsToCopy = new List<PathedObject>();
            var doc = (FreewayDocument)null;

            // An argument array is read as a document at index 0 and a pathed object at index 1;
            // when that object is not a storage object nothing is collected and the command
            // aborts.
            var argsList = ExecuteContext as object[];
            if (argsList != null)
            {
                doc = argsList[0] as FreewayDocument;
                var pathedObj = argsList[1] as PathedObject;
                var storageObj = pathedObj.Object as IStorageObject;

                if (storageObj != null)
                {
                    objectsToCopy.Add(pathedObj);
                    AddAnyOtherSelectedBodies(doc, storageObj, ref objectsToCopy);
                }
            }
            else
            {
                // Without arguments the active document's selection set is both the source and the
                // set that gets pruned.
                doc = base.Application.ActiveDocument as FreewayDocument;
                var selSet = doc.SelectionSet;

                //As this command is for cut command too, we may have some junk object selected that we dont want to copy
                //We will cache those to be removed from sel set after copy request is full processed
                //Note: shallow copy 
                var selSetCopyForIteration = new List<PathedObject>();
                foreach (var pathedObj in selSet)
                {
                    var selObj = pathedObj.Object;
                    // Non-storage objects are not copied and are also left in the selection.
                    if (!(selObj is IStorageObject)) { continue; }

                    var selBodyObj = selObj as FreewayBody;
                    if (selBodyObj != null && selBodyObj.BodyType == FreewayBodyType.SketchProfileBody)
                    {
                        // Sketch-profile bodies are taken out of the selection and not copied.
                        selSetCopyForIteration.Add(pathedObj);
                        continue;
                    }

                    var selFaceObj = selObj as FreewayFace;
                    if (selFaceObj != null)
                    {
                        // Every face is taken out of the selection; it is still copied when its
                        // payload has a body that is not a sketch-profile body, and skipped when
                        // the payload has no body.
                        selSetCopyForIteration.Add(pathedObj);
                        if (selFaceObj.Payload.Body == null) { continue; }
                        var faceParentBody = selFaceObj.Payload.Body as FreewayBody;
                        if (faceParentBody.BodyType == FreewayBodyType.SketchProfileBody) { continue; }
                    }
                    objectsToCopy.Add(pathedObj);
                }

                //remove unwanted
                foreach (var pathedObj in selSetCopyForIteration)
                {
                    // Removal happens in a second loop rather than inside the enumeration of
                    // selSet, and it happens before the copy request is built.
                    selSet.Remove(pathedObj);
                }
                
            }

            // An empty list aborts without creating a request.
            if (objectsToCopy.Count <= 0)
            {
                //if we did not add anything to the list, abort..
                base.AbortCommand();
                return;
            }

            //submit request to copy
            var copyRequest = new CopyObjectsRequest(doc, objectsToCopy);
            // The request's status decides whether the command ends normally or aborts.
            copyRequest.Execute(ref status);
            if (status.IsOK())
            {
                base.EndCommand();
            }
            else
            {
                base.AbortCommand();
            }
        }

        /// <summary>
        /// Builds a plain query context for the active document and runs the permission handler
        /// directly; since it is not a browser context, the document selection is judged.
        /// </summary>
        protected override void OnCtxMenuQuery(CtxMenuCmdQuery queryCtx)
        {
            //check if copy is possible on selection - watch out for possible infinite recursion as query options uses the same event system!
            var appEvent = new ApplicationEventClipboardQueryContext(base.Application, base.Application.ActiveDocument);
            ApplicationEvents_OnApplicationEventCopyPermitted(appEvent);
            if (appEvent.IsPermitted)
            {
                // The command is offered in the menu only when the permission handler allowed the
                // copy.
                queryCtx.AddInterest(new CtxMenuCmdInfo(UniqueIdentifier, (int)mCommandType));
            }
        }

        /// <summary>
        /// True only for a Face entity whose payload body is a FreewayBody of the sketch-profile
        /// type.
        /// </summary>
        public static bool IsEntitySketchProfile(Entity inEntity)
        {
            if ((inEntity != null) && (inEntity is Face) && (inEntity.Payload != null) &&
                (inEntity.Payload.Body != null))
            {
                var payloadBody = inEntity.Payload.Body as FreewayBody;
                if (payloadBody.BodyType == FreewayBodyType.SketchProfileBody)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same tests as IsEntitySketchProfile but for the regular body type; faces on bodies of
        /// any other type match neither.
        /// </summary>
        public static bool IsFeatureFace(Entity inEntity)
        {
            if ((inEntity != null) && (inEntity is Face) && (inEntity.Payload != null) &&
                (inEntity.Payload.Body != null))
            {
                var payloadBody = inEntity.Payload.Body as FreewayBody;
                if (payloadBody.BodyType == FreewayBodyType.Regular)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
