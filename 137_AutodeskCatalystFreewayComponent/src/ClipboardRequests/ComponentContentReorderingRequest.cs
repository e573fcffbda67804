/*
 * Handles a drag-and-drop reorder inside a component, taking the dragged objects from the Freeway
 * clipboard seeds and the drop target from the paste target. The constructor picks body or
 * instance reordering from the clipboard content type and finds the owning component. Execute
 * first records where the first seed currently sits, then applies the move. The move is one of
 * three: a body placed next to another body, a set of bodies moved into a surface group (which may
 * also delete emptied groups and create an Unstitched group), or an instance placed next to
 * another instance. Each branch then builds a ComponentContentReorderTransaction holding the data
 * that undo needs.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    /// <summary>
    /// Extends the paste request so that a drop on a body, group or instance in the same component
    /// reorders existing content instead of inserting copies.
    /// </summary>
    public class ComponentContentReorderingRequest : PasteObjectsRequest
    {
        /// <summary>
        /// None covers clipboard content that is neither bodies nor component instances; in that
        /// case Execute and UpdateOriginalPosition do nothing.
        /// </summary>
        public enum ReorderingType 
        { 
            BodyReordering,
            CompInstanceReordering,
            None
        };

        private FreewayComponent mComponent;
        private BrowserUtil.DropPointPosition mDropPosition = BrowserUtil.DropPointPosition.None;
        private ReorderingType mReorderType = ReorderingType.None;
        /// <summary>
        /// Object under the drop point; it stays null when the reorder type is None.
        /// </summary>
        private object mDropTargetObject;
        /// <summary>
        /// Neighbour of the first seed before the move, filled in by UpdateOriginalPosition and
        /// handed to the transaction for Undo.
        /// </summary>
        private object mOriginalTarget;
        /// <summary>
        /// Position of the first seed relative to mOriginalTarget, either Before or After; it stays
        /// None if no neighbour was found.
        /// </summary>
        private BrowserUtil.DropPointPosition mOriginalPos = BrowserUtil.DropPointPosition.None;

        /// <summary>
        /// Adding cut bodies to specified component
        /// </summary>
        public ComponentContentReorderingRequest(FreewayDocument pastedDoc, PathedObject target, BrowserUtil.DropPointPosition dropPos) : base (pastedDoc, target)
        {
            // The clipboard content type decides the reorder type; any other content type leaves
            // both the type and the drop target unset.
            FreewayClipboard.ClipboardContentType clipboardType = FreewayClipboard.ContentType;
            if (clipboardType == FreewayClipboard.ClipboardContentType.Body)
            {
                mReorderType = ReorderingType.BodyReordering;
                mDropTargetObject = target.Object;
            }
            else if (clipboardType == FreewayClipboard.ClipboardContentType.ComponentInstance)
            {
                mReorderType = ReorderingType.CompInstanceReordering;
                mDropTargetObject = target.Object;
            }

            mDropPosition = dropPos;
            // The component is worked out from the paste target, so the same component receives
            // both the removal and the re-insertion.
            mComponent = ExtractComponent(this.PasteTarget);
            // The result is discarded, and the first seed only goes through the same type checks;
            // an empty seed list throws on the [0] index.
            ExtractComponent(FreewayClipboard.SeedObjects[0]); // Just to ensure that seedobject is indeed a compinstnace or a body
        }

        /// <summary>
        /// Get the FreewayComponent corresponding to the target object dropped into
        /// </summary>
        /// <param name="targetObject">Target object (pastetarget)</param>
        /// <returns>FreewayComponent corresponding to target</returns>
        private FreewayComponent ExtractComponent(PathedObject targetObject)
        {
            // Returns null when the object is none of the three handled types.
            FreewayComponent component = null;
            if (targetObject.Object is ComponentInstance)
            {
                // For an instance target, the owning component is the Child of the instance found
                // at the parent of the target's path.
                PathedObject componentDefPathedObject = ComponentPasteUtil.ExtractParentOfComponentInstance(targetObject);
                component = (componentDefPathedObject.Object as ComponentInstance).Child as FreewayComponent;
            }
            else if (targetObject.Object is Autodesk.Catalyst.Components.Body.Objects.Body)
            {
                // For a body target, the component is the body's Owner, cast first to a definition
                // and then to a FreewayComponent.
                component = (((targetObject.Object as PlugIns.Objects.FreewayBody).Owner as ComponentDefinition) as FreewayComponent);
            }
            else if (targetObject.Object is FreewaySurfaceGroup)
            {
                component = (targetObject.Object as FreewaySurfaceGroup).FreewayComponent;
            }
            
            return component;
        }

        #region Public FreewayRequests overrides

        public override void Execute(ref FreewayStatus status)
        {
            // Must run before any move, because it reads the seed's position in the current
            // ordering; after the move that position is gone.
            UpdateOriginalPosition();
            switch(mReorderType)
            {
                case ReorderingType.BodyReordering:
                    {
                        // This is in fact a coloned body so we need to take the 'seedobject' as a body directly and reorder it within Freeway
                        if (mDropTargetObject is FreewayBody)
                        {
                            // Body dropped on a body: only the first seed is moved, placed before
                            // or after the drop body.
                            FreewayBody dropBody = mDropTargetObject as FreewayBody;
                            FreewayBody sourceBody = (FreewayClipboard.SeedObjects[0].Object as FreewayBody);
                            
                            // The group is read before removal and restored afterwards, so the
                            // body keeps its group when it is re-added in its new place.
                            FreewaySurfaceGroup currGroup = sourceBody.Group;
                            mComponent.Bodies.Remove(sourceBody);
                            sourceBody.Group = currGroup;
                            mComponent.AddBodyOrdered(sourceBody, dropBody, mDropPosition);

                            ComponentContentReorderTransaction reorderTrans = new ComponentContentReorderTransaction(mComponent.Document as FreewayDocument,
                                mComponent, sourceBody, mDropTargetObject, mReorderType, mDropPosition, mOriginalPos, mOriginalTarget, false);
                        }
                        else if (mDropTargetObject is FreewaySurfaceGroup)
                        {
                            FreewaySurfaceGroup dropGroup = mDropTargetObject as FreewaySurfaceGroup;
                            // Looked up once for all seeds and may be null; it is created on
                            // demand further down, the first time a solid body needs it.
                            FreewaySurfaceGroup unstitchedGroup = dropGroup.GetSpecialSurfaceGroup(SurfaceGroupType.Unstitched);
                            // Records each moved body's previous group for undo, and also stops a
                            // body listed twice among the seeds from being moved twice.
                            Dictionary<FreewayBody, FreewaySurfaceGroup> bodyFromGroupMap = new Dictionary<FreewayBody, FreewaySurfaceGroup>();
                            List<PathedObject> seedBodies = FreewayClipboard.SeedObjects;
                            foreach (PathedObject seedObj in seedBodies)
                            {
                                FreewayBody seedBody = (seedObj.Object as FreewayBody);
                                if (!bodyFromGroupMap.ContainsKey(seedBody))
                                {
                                    // Be sure to work with the underlying SurfaceGroup and not the "unstitched" one here
                                    FreewaySurfaceGroup group = seedBody.Group;
                                    // A body inside an Unstitched group is treated as belonging to
                                    // that group's parent, for the same-group test that follows.
                                    if (group != null && group.SurfaceGroupType == SurfaceGroupType.Unstitched)
                                    {
                                        group = group.Parent;
                                    }
									
                                    // Bodies already in the drop group after that normalisation
                                    // are skipped. For example, a body in the drop group's own
                                    // Unstitched child resolves to the drop group itself and is
                                    // left where it is.
                                    if (seedBody != null && group != null && group != (mDropTargetObject as FreewaySurfaceGroup))
                                    {
                                        FreewaySurfaceGroup targetGroup = dropGroup;
                                        // The raw group, which may be an Unstitched one, is what
                                        // gets stored and removed from, rather than the normalised
                                        // group.
                                        FreewaySurfaceGroup originalGroup = seedBody.Group;
                                        bodyFromGroupMap.Add(seedBody, originalGroup);
                                        FreewayDocument doc = (mComponent.Document as FreewayDocument);
                                        FIRemoveBodyFromGroupRequest removeReq = new FIRemoveBodyFromGroupRequest(doc, originalGroup, seedBody);
                                        // Processed right away, so the group counts read by the
                                        // cleanup loop already reflect the removal.
                                        doc.ProcessChangeRequest(removeReq, ref status);

                                        //Check if the group is empty, if so we need to delete it from browser and anything next to it like a surface group type
                                        int numGroups = 0;
                                        // Walks upward while each group holds no bodies and
                                        // exactly numGroups groups, stopping at Root. Take Root >
                                        // G1 > G2 with G2 just emptied: G2 has 0 groups, so it is
                                        // queued and numGroups becomes 1; G1 then has 1 group and
                                        // no bodies, so it is queued as well; Root stops the walk.
                                        while (originalGroup != null && originalGroup.TotalGroupCount == numGroups && originalGroup.BodyCount == 0 && originalGroup.SurfaceGroupType != SurfaceGroupType.Root)
                                        {
                                            FreewaySurfaceGroup currentEmptyGroup = originalGroup;
                                            originalGroup = originalGroup.Parent;

                                            PathedObject pathToEmptyGroup = new PathedObject(currentEmptyGroup);
                                            FIDeleteSurfaceGroupRequest delGroupFromBrowserRequest = new FIDeleteSurfaceGroupRequest(doc, currentEmptyGroup.FreewayComponent, pathToEmptyGroup);
                                            // The deletions are queued on this request instead of
                                            // being processed right away.
                                            this.QueueRequest(delGroupFromBrowserRequest);
                                            numGroups += 1;
                                        }
                                        // If we have picked up a solid body from a group other than "Unstitched", we need to push it into the "Unstitched" group
                                        // before moving it around
                                        if (seedBody.ASMBodyType == FreewayASMBodyType.Solid)
                                        {
                                            if (unstitchedGroup == null)
                                            {
                                                // This is the old behavior of moving a body from somewhere directly into the "Unstitched" group if possible
                                                // there is none yet, we have to create one though
                                                PathedObject pathToDropGroup = new PathedObject(dropGroup);
                                                FICreateUnstitchedGroupRequest createReq = new FICreateUnstitchedGroupRequest(doc, dropGroup.FreewayComponent, pathToDropGroup);
                                                // The create request is processed at once, so the
                                                // lookup right after it can find the new Unstitched
                                                // group.
                                                doc.ProcessChangeRequest(createReq, ref status);
                                                unstitchedGroup = dropGroup.GetSpecialSurfaceGroup(SurfaceGroupType.Unstitched);
                                            }
                                            targetGroup = unstitchedGroup;
                                        }
                                        // A null reference with position None adds the body
                                        // without placing it relative to a sibling.
                                        FIAddBodyToGroupRequest addReq = new FIAddBodyToGroupRequest(doc, targetGroup, seedBody, null, BrowserUtil.DropPointPosition.None);
                                        doc.ProcessChangeRequest(addReq, ref status);
                                        // The name is saved across CacheModifiedBody and restored
                                        // afterwards, so the moved body keeps the name it had
                                        // before the call.
                                        string freewayName = seedBody.FreewayName;
                                        mComponent.CacheModifiedBody(seedBody);
                                        seedBody.FreewayName = freewayName;
                                    }
                                }
                            }
                            // The browser is refreshed once, after every seed has been handled.
                            mComponent.UpdateBrowser();

                            // The map holds only the bodies that actually moved, so undo leaves
                            // skipped bodies alone.
                            ComponentContentReorderTransaction reorderTrans = new ComponentContentReorderTransaction((mComponent.Document as FreewayDocument),
                                mComponent, bodyFromGroupMap, mDropTargetObject, mReorderType, mDropPosition, mOriginalPos, mOriginalTarget, false);
                        }
                    }
                        break;

                case ReorderingType.CompInstanceReordering:
                    {
                        // Only the first seed instance is reordered; any other clipboard seeds are
                        // ignored.
                        ComponentInstance sourceInstance = FreewayClipboard.SeedObjects[0].Object as ComponentInstance;
                        mComponent.ReferencedComponentInstances.Remove(sourceInstance);
                        // Before uses AddBefore, and any other drop position, None included, uses
                        // AddAfter.
                        if (mDropPosition == BrowserUtil.DropPointPosition.Before)
                            mComponent.ReferencedComponentInstances.AddBefore(sourceInstance, mDropTargetObject as ComponentInstance);
                        else
                            mComponent.ReferencedComponentInstances.AddAfter(sourceInstance, mDropTargetObject as ComponentInstance);

                        ComponentContentReorderTransaction reorderTrans = new ComponentContentReorderTransaction((mComponent.Document as FreewayDocument), 
                            mComponent, sourceInstance, mDropTargetObject, mReorderType, mDropPosition, mOriginalPos, mOriginalTarget, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Update the position and target to be changed in the "undo" of the transaction.
        /// </summary>
        private void UpdateOriginalPosition()
        {
            // Finds the first seed's current neighbour, which Undo later uses to put it back. With
            // bodies [A, B, C], seed B gives After A and seed A gives Before B; a seed that is the
            // only entry, or that is missing from the list, leaves both fields unset.
            switch(mReorderType)
            {
                case ReorderingType.BodyReordering:

                    FreewayBody sourceBody = FreewayClipboard.SeedObjects[0].Object as FreewayBody;
                    FreewayBody prevBody = null;
                    bool takeNext = false;

                    foreach (FreewayBody body in mComponent.Bodies)
                {
                        // Set only when the seed was first in the list, so the entry right after
                        // it becomes the Before reference.
                        if (takeNext)
                        {
                            mOriginalPos = BrowserUtil.DropPointPosition.Before;
                            mOriginalTarget = body;
                            return;
                        }
                        else if (body == sourceBody)
                        {
                            // The preceding entry is preferred whenever one exists, giving an
                            // After reference.
                            if (prevBody != null)
                            {
                                mOriginalPos = BrowserUtil.DropPointPosition.After;
                                mOriginalTarget = prevBody;
                                return;
                            }
                            else
                            {
                                takeNext = true;
                            }
                        }
                        prevBody = body;
                    }
                    break;
                case ReorderingType.CompInstanceReordering:
                    {
                        ComponentInstance sourceInstance = FreewayClipboard.SeedObjects[0].Object as ComponentInstance;
                        ComponentInstance prevInstance = null;
                        bool takeNextInstance = false;

                        // Same scan as for bodies, run over the component's referenced instances.
                        foreach (ComponentInstance componentInstance in mComponent.ReferencedComponentInstances)
                    {
                            // Reached only when the seed instance was first, so the next instance
                            // becomes the Before reference.
                            if (takeNextInstance)
                        {
                                mOriginalPos = BrowserUtil.DropPointPosition.Before;
                                mOriginalTarget = componentInstance;
                            return;
                        }
                            else if (componentInstance == sourceInstance)
                        {
                                // An instance before the seed makes the original position After
                                // that instance.
                                if (prevInstance != null)
                            {
                                    mOriginalPos = BrowserUtil.DropPointPosition.After;
                                    mOriginalTarget = prevInstance;
                                return;
                            }
                            else
                            {
                                    takeNextInstance = true;
                            }
                        }
                            prevInstance = componentInstance;
                    }
                    break;
                    }
            }
        }

        #endregion
    }
}
