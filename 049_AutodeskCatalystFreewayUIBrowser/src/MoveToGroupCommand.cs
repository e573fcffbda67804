/*
 * Moves the selected surface bodies, faces and surface groups into the surface group the command
 * was run on. ExecuteCommand walks the selection, resolving faces to their bodies and qualifying
 * groups to their member bodies. GatherEachBody sorts each body into lists owned by
 * ExecuteCommand: bodies already in the target group's component are reordered through the
 * clipboard, and bodies from other components are cut, deep-pasted under the target group,
 * re-placed with a corrected transform and then deleted from their source. An unstitched sub-group
 * is created first when needed, and when the target group is hidden its visible bodies are toggled
 * last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway;
using Autodesk.Catalyst.Freeway.Common;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.BrowserCommands.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag.CommandFramework;
using Autodesk.Catalyst.Freeway.Components.FITag.UI.CDV;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.Components.FITag.Requests;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;

namespace Autodesk.Catalyst.Freeway.UI.BrowserCommands
{
    /// <summary>
    /// Runs directly without an interactor as a Modify command; its ExecuteContext must be the
    /// PathedObject of the target surface group.
    /// </summary>
    public class MoveToGroupCommand : FreewayCommand
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MoveToGroupCommand" /> class.
        /// </summary>
        /// <param name="application">The application.</param>
        public MoveToGroupCommand(Application application)
            : base(application)
        {
            IsInteractorBased = false;
        }
        #endregion

        #region Destructors
        /// <summary>
        /// Finalizes an instance of the <see cref="MoveToGroupCommand" /> class.
        /// </summary>
        ~MoveToGroupCommand()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a unique string that identifies this command.
        /// </summary>
        /// <returns>The command identifier</returns>
        public override string UniqueIdentifier
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names.Commands.MoveToGroupCommand;
            }
        }


        #endregion

        /// <summary>
        /// Filters one candidate body path and files it into the lists that ExecuteCommand later
        /// acts on. A candidate is dropped when it is not a surface body, when it is a quilt and
        /// the target is an unstitched-type group, when the same path is already collected, when a
        /// collected seed shares its solid handle, or when it already sits in the target group.
        /// Survivors from the target's component go only to seedObjectsFromSameComp; others go to
        /// both seedObjects and objectsToDelete, so those two lists hold the same entries in the
        /// same order.
        /// </summary>
        private void GatherEachBody(PathedObject pathedObj, FreewaySurfaceGroup targetGroup, FreewayComponent targetGroupComp, List<PathedObject> seedObjects, List<PathedObject> seedObjectsFromSameComp, List<PathedObject> objectsToDelete)
        {
            FreewayBody b = pathedObj.Object as FreewayBody;
            if (b == null || !b.IsSurface()) { return; }

            // Quilt bodies are skipped when the target is any group type for which
            // HasUnstitchedSurfaces returns true, for example a CompoundQuilt target.
            if (b.IsQuilt() && HasUnstitchedSurfaces(targetGroup))
                return;

            if (!seedObjects.Contains(pathedObj))
            {
                FreewayProviderInformationForBody p = (pathedObj.Object as FreewayBody).ProviderInformation as FreewayProviderInformationForBody;
                bool check = true;
                // Every entry in seedObjects was added by this method after passing the body check
                // above, so the body casts in this loop do not yield null.
                for (int i = 0; i < seedObjects.Count; i++)
                {
                    FreewayProviderInformationForBody pInfo = (seedObjects[i].Object as FreewayBody).ProviderInformation as FreewayProviderInformationForBody;
                    if (pInfo.SolidHandle == p.SolidHandle)
                    {
                        check = false;
                        break;
                    }
                }
                if (check)
                {
                    FreewaySurfaceGroup group = b.Group;
                    if (targetGroup == group) { check = false; }
                }
                if (check)
                {
                    // Component ownership decides the route: same component means in-place
                    // reordering, another component means cut, paste and delete.
                    if (b.Group.FreewayComponent == targetGroupComp)
                    {
                        seedObjectsFromSameComp.Add(pathedObj);
                    }
                    else
                    {
                        seedObjects.Add(pathedObj);
                        objectsToDelete.Add(pathedObj);
                    }
                }
            }
        }
        #region Commands

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="status">The status.</param>
        protected override void ExecuteCommand(ref FreewayStatus status)
        {

            FreewayDocument document = this.Application.ActiveDocument as FreewayDocument;

            // The target group comes from this context path; when its object is not a surface
            // group, nothing is moved, but the selection is still cleared and the command still
            // ends or aborts by status.
            PathedObject groupPo = this.ExecuteContext as PathedObject;

            FreewaySurfaceGroup targetGroup = groupPo.Object as FreewaySurfaceGroup;
            if (targetGroup != null) { HasUnstitchedSurfaces(targetGroup); }


            if (targetGroup != null)
            {
                FreewayComponent targetGroupComp = targetGroup.FreewayComponent;

                List<PathedObject> seedObjects = new List<PathedObject>();
                List<PathedObject> seedObjectsFromSameComp = new List<PathedObject>();

                List<PathedObject> objectsToDelete = new List<PathedObject>();
                SelectionSet selSet = document.SelectionSet;

                bool hasUnstitched = false;

                // Each selected face, body or group yields zero or more candidate body paths;
                // selected objects of other kinds are ignored.
                foreach (PathedObject po in selSet)
                {
                    PathedObject o = null;
                    if (po.Object is FreewayFace || po.Object is FreewayBody)
                    {
                        o = new PathedObject(po);
                        if (po.Object is FreewayFace)
                        {
                            // Popping two path levels takes a face path back to its owning body;
                            // if the result is not a body, GatherEachBody drops it.
                            o.Pop();
                            o.Pop();
                        }
                        FreewayBody b = o.Object as FreewayBody;
                        // hasUnstitched is set before filtering, so an unstitched body that
                        // GatherEachBody later rejects still causes the unstitched sub-group to be
                        // created.
                        if (b != null && b.IsUnstitchedSurface())
                        {
                            hasUnstitched = true;
                        }
                        GatherEachBody(o, targetGroup, targetGroupComp, seedObjects, seedObjectsFromSameComp, objectsToDelete);
                    }
                    else if (po.Object is FreewaySurfaceGroup)
                    {
                        o = new PathedObject(po);
                        FreewaySurfaceGroup group = po.Object as FreewaySurfaceGroup;

                        // A selected group is expanded into its bodies only when it is an
                        // unstitched or quilt type and the target is not a CompoundQuilt,
                        // SurfaceQuilt or UnstitchedSurfaces group; otherwise the selected group
                        // contributes nothing. A target of type UnstitchedSurfaceGroup still
                        // accepts them.
                        if (!IsInvalidSurfacesGroup(targetGroup) && HasUnstitchedSurfaces(group))
                        {
                            // Move to root
                            while (o.Object is FreewaySurfaceGroup)
                            {
                                o.Pop();
                            }
                            // After all nested group levels are popped, one more pop is expected
                            // to reach the component, and pushing its Bodies collection gives the
                            // prefix for each member body's path: component, then Bodies, then
                            // body.
                            o.Pop();
                            FreewayComponent c = o.Object as FreewayComponent;
                            o.Push(c.Bodies);

                            foreach(FreewayBody body in group.Bodies)
                            {
                                if(body.IsUnstitchedSurface())
                                {
                                    hasUnstitched = true;
                                }

                                PathedObject po2 = new PathedObject(o);
                                po2.Push(body);
                                GatherEachBody(po2, targetGroup, targetGroupComp, seedObjects, seedObjectsFromSameComp, objectsToDelete);
                            }

                        }
                    }
                }

                #region Deleting Original Surfaces

                // Creates the target's special unstitched sub-group before any body is moved, only
                // if an unstitched body was seen and the group lacks one.
                if (hasUnstitched)
                {
                    if (targetGroup.GetSpecialSurfaceGroup(SurfaceGroupType.UnstitchedSurfaceGroup) == null)
                    {
                        PathedObject groupExtraPo = new PathedObject(targetGroup);
                        FICreateUnstitchedGroupRequest request = new FICreateUnstitchedGroupRequest(document, targetGroup.FreewayComponent, groupExtraPo);
                        document.ProcessChangeRequest(request, ref status);
                    }
                }

                // Same-component bodies are given to the clipboard as seed objects and reordered
                // to sit after the target group's entry; the seed list is cleared right after the
                // request.
                if (seedObjectsFromSameComp.Count > 0)
                {
                    // Move within same component
                    (document.Application.Clipboard as FreewayClipboard).SeedObjects = seedObjectsFromSameComp;
                    (document.Application.Clipboard as FreewayClipboard).SourceDocument = document;

                    ComponentContentReorderingRequest request = new ComponentContentReorderingRequest(document, groupPo, BrowserUtil.DropPointPosition.After);
                    document.ProcessChangeRequest(request, ref status);
                    (document.Application.Clipboard as FreewayClipboard).SeedObjects.Clear();
                }

                // Cross-component bodies go through cut, deep paste, re-place and delete in that
                // order; the paste request takes no object list, so it works from what the cut
                // left, and the originals are deleted only after their copies exist.
                if (seedObjects.Count > 0)
                {
                    #region Cutting Original Objects

                    CutObjectsRequest cutObjRequest = new CutObjectsRequest(document, seedObjects, false);
                    document.ProcessChangeRequest(cutObjRequest, ref status);

                    #endregion


                    #region Deep Copy Bodies

                    DeepPasteBodiesRequest deepPasteRequest = new DeepPasteBodiesRequest(document, groupPo);
                    document.ProcessChangeRequest(deepPasteRequest, ref status);

                    // Get the bodies and their transforms. Transform needs modifying.
                    List<FreewayBody> deepCopyBodies = new List<FreewayBody>();

                    // The target group's net occurrence transform is inverted once and reused for
                    // every pasted body.
                    Matrix3d newTargetGroupTm = new FreewayOccurrencePath(groupPo).NetTransformation;
                    newTargetGroupTm.invert();

                    Dictionary<FreewayBody, Matrix3d> deepBodyTms = new Dictionary<FreewayBody, Matrix3d>();
                    foreach (var obj in deepPasteRequest.PastedClonedObjects)
                    {
                        if (obj is FreewayBody)
                        {
                            deepCopyBodies.Add(obj as FreewayBody);

                            // Each clone's transform is the net occurrence transform of the seed
                            // body path it was copied from, which the paste request maps back from
                            // the clone.
                            PathedObject po = deepPasteRequest.GetSeedBodyPo(obj as FreewayBody);
                            Matrix3d tm = new FreewayOccurrencePath(po).NetTransformation;
                            deepBodyTms.Add(obj as FreewayBody, tm);
                        }
                    }

                    foreach (var body in deepBodyTms.Keys)
                    {
                        Matrix3d tm;
                        // Composing the seed's transform with the inverse target transform places
                        // the body relative to the target group; for pure translations, a seed at
                        // (10,0,0) and a target at (4,0,0) give (6,0,0). Each body gets its own
                        // FIMoveBodyRequest in the active component.
                        if (deepBodyTms.TryGetValue(body, out tm))
                        {
                            // Transform the transform matrix

                            tm = tm * newTargetGroupTm;
                            // Move to new group

                            FIMoveBodyRequest moveRequest = new FIMoveBodyRequest(document, document.ActiveComponent as FreewayComponent, new List<FreewayBody> { body }, tm, false);
                            document.ProcessChangeRequest(moveRequest, ref status);
                        }
                    }
                    #endregion

                    #region Delete Original Objects

                    // Originals are deleted one request per body, in the component that owns each
                    // body and by its provider body ID; entries that are not bodies are skipped.
                    foreach (PathedObject po in objectsToDelete)
                    {
                        if (po.Object is FreewayBody)
                        {
                            FreewayBody body = po.Object as FreewayBody;
                            FreewayComponent comp = body.Owner as FreewayComponent;

                            FIDeleteBodyRequest deleteRequest = new FIDeleteBodyRequest(document, comp);
                            FreewayProviderInformationForBody provInfo = body.ProviderInformation as FreewayProviderInformationForBody;

                            deleteRequest.AddBody(provInfo.mBodyID, body);
                            document.ProcessChangeRequest(deleteRequest, ref status);
                        }
                    }
                    #endregion
                }
                #region Visibility Off
                // When the target group is hidden, only its currently visible bodies, including
                // ones just moved in, are collected and toggled, and no request is sent if none
                // are visible.
                if (!targetGroup.Visible)
                {
                    List<PathedObject> bodyPos = new List<PathedObject>();
                    foreach (FreewayBody body in targetGroup.Bodies)
                    {
                        if (body.Visible)
                        {
                            PathedObject po = new PathedObject(groupPo);
                            po.Push(body);
                            bodyPos.Add(po);
                        }
                    }
                    if (bodyPos.Count > 0)
                    {
                        ToggleVisibilityRequest visRequest = new ToggleVisibilityRequest(document, bodyPos);
                        document.ProcessChangeRequest(visRequest, ref status);
                    }
                }

                #endregion
            }
            #endregion

            // The selection is cleared on every path, including when the target was not a surface
            // group.
            document.SelectionSet.Clear();

            // status is passed by reference through every request above, and its value after the
            // last one decides between ending and aborting.
            if (status.IsOK())
            {
                this.EndCommand();
            }
            else
            {
                this.AbortCommand();
            }
        }
        /// <summary>
        /// Returns true for four group types: UnstitchedSurfaceGroup, CompoundQuilt, SurfaceQuilt
        /// and UnstitchedSurfaces.
        /// </summary>
        private bool HasUnstitchedSurfaces(FreewaySurfaceGroup group)
        {
            SurfaceGroupType t = group.SurfaceGroupType;

            if (t == SurfaceGroupType.UnstitchedSurfaceGroup)
                return true;
            if (t == SurfaceGroupType.CompoundQuilt)
                return true;
            if (t == SurfaceGroupType.SurfaceQuilt)  // always unstitched
                return true;
            if (t == SurfaceGroupType.UnstitchedSurfaces)  // always unstitched
                return true;
            return false;
        }
        /// <summary>
        /// Matches HasUnstitchedSurfaces except that UnstitchedSurfaceGroup returns false; it
        /// decides whether the target may receive bodies expanded from a selected group.
        /// </summary>
        private bool IsInvalidSurfacesGroup(FreewaySurfaceGroup group)
        {
            SurfaceGroupType t = group.SurfaceGroupType;

            if (t == SurfaceGroupType.CompoundQuilt)
                return true;
            if (t == SurfaceGroupType.SurfaceQuilt)  // always unstitched
                return true;
            if (t == SurfaceGroupType.UnstitchedSurfaces)  // always unstitched
                return true;
            return false;
        }
        #endregion

        #region Types
        /// <summary>
        /// Sets the type of the command.
        /// </summary>
        protected override void SetCommandType()
        {
            // Modify marks this command as one that changes the document.
            this.mCommandType = CommandType.Modify;
        }
        #endregion
    }
}
