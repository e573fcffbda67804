/*
 * Records one drag-reorder inside a component so that it can be undone and redone, either as a
 * body or component instance moved next to a sibling, or as a set of bodies moved into a surface
 * group. The reordering request creates it after applying the move and passes in the position the
 * seed held beforehand. Undo puts each object back at that recorded position or group, and Redo
 * repeats the move with the recorded drop target and position. Both methods switch on the stored
 * reordering type; with None neither one changes anything.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    /// <summary>
    /// Contains the information used to undo a reorder operation
    /// </summary>
    public class ComponentContentReorderTransaction : FreewayTransaction
    {
        /// <summary>
        /// Component whose Bodies or ReferencedComponentInstances lists are edited by Undo and
        /// Redo.
        /// </summary>
        private FreewayComponent mComponent;
        /// <summary>
        /// For a group drop, maps each moved body to the group it was in before the move; it stays
        /// empty when the first constructor is used.
        /// </summary>
        private Dictionary<FreewayBody, FreewaySurfaceGroup> mBodyFromGroupMap = new Dictionary<FreewayBody,FreewaySurfaceGroup>();
        /// <summary>
        /// Either a FreewayBody, a FreewaySurfaceGroup or a ComponentInstance, and its runtime type
        /// selects the branch in Undo and Redo.
        /// </summary>
        private object mDropTargetObject;
        /// <summary>
        /// The single body or instance that was moved; the group-drop constructor leaves it null.
        /// </summary>
        private object mSeedObject;
        private ComponentContentReorderingRequest.ReorderingType mReorderType = ComponentContentReorderingRequest.ReorderingType.None;
        /// <summary>
        /// Position relative to the drop target that Redo uses.
        /// </summary>
        private BrowserUtil.DropPointPosition mDropPos = BrowserUtil.DropPointPosition.None;
        /// <summary>
        /// Position relative to mOriginalDropReference that Undo uses; Before goes through
        /// AddBefore, and every other value, None included, goes through AddAfter or
        /// AddBodyOrdered.
        /// </summary>
        private BrowserUtil.DropPointPosition mOrigPos = BrowserUtil.DropPointPosition.None;
        /// <summary>
        /// Neighbour the seed sat next to before the move, or null when the request found none.
        /// </summary>
        private object mOriginalDropReference;
        /// <summary>
        /// Constructor for specifying body reordering
        /// </summary>
        /// <param name="doc">freeway document</param>
        /// <param name="seed">body being reordered</param>
        /// <param name="dropTarget">body dropped upon</param>
        /// <param name="type">reordering type</param>
        /// <param name="pos">position of reorder</param>
        public ComponentContentReorderTransaction(FreewayDocument doc, FreewayComponent component, object seed, object dropTarget, ComponentContentReorderingRequest.ReorderingType type, BrowserUtil.DropPointPosition pos,
            BrowserUtil.DropPointPosition origPos, object originalDropReference, bool preview)
            : base(doc, preview)
        {
            mDropPos = pos;
            mDropTargetObject = dropTarget;
            mSeedObject = seed;
            mComponent = component;
			mReorderType = type;
            mOrigPos = origPos;
            mOriginalDropReference = originalDropReference;
        }

        /// <summary>
        /// Group-drop constructor: it stores the body-to-previous-group map instead of a single
        /// seed.
        /// </summary>
        public ComponentContentReorderTransaction(FreewayDocument doc, FreewayComponent component, Dictionary<FreewayBody, FreewaySurfaceGroup> bodyGroupMap, object dropTarget, ComponentContentReorderingRequest.ReorderingType type, BrowserUtil.DropPointPosition pos,
            BrowserUtil.DropPointPosition origPos, object originalDropReference, bool preview)
            : base(doc, preview)
        {
            mDropPos = pos;
            mDropTargetObject = dropTarget;
            mComponent = component;
            mReorderType = type;
            mBodyFromGroupMap = bodyGroupMap;
            mOrigPos = origPos;
            mOriginalDropReference = originalDropReference;
        }

        /// <summary>
        /// Moves the content back to where it was before the reorder, using the original neighbour
        /// and position, or the map of previous groups.
        /// </summary>
        public override void Undo()
        {
            switch(mReorderType)
            {
                case ComponentContentReorderingRequest.ReorderingType.BodyReordering:
                    {
                        if (mDropTargetObject is FreewayBody)
                        {
                            // The group is read before the body leaves the list and is written
                            // back afterwards, so the re-inserted body keeps the group it had.
                            FreewayBody seedBody = mSeedObject as FreewayBody;
                            FreewaySurfaceGroup seedPreviousGroup = seedBody.Group;
                            mComponent.Bodies.Remove(seedBody);
                            seedBody.Group = seedPreviousGroup;
                            // Re-inserts the body beside its original neighbour, so a body that
                            // used to sit after body A goes back after A.
                            mComponent.AddBodyOrdered(seedBody, mOriginalDropReference as FreewayBody, mOrigPos);
                        }
                        else if (mDropTargetObject is FreewaySurfaceGroup)
                        {
                            // Each map entry pairs a moved body with the group it was taken from,
                            // which may be an Unstitched group.
                            foreach(KeyValuePair<FreewayBody,FreewaySurfaceGroup> bodyGroupKV in mBodyFromGroupMap)
                            {
                                FreewayBody currentBody = bodyGroupKV.Key;
                                // The body is detached from whatever group currently holds it
                                // before it is added to its old group.
                                currentBody.Group.Remove(currentBody);
                                FreewaySurfaceGroup original = bodyGroupKV.Value;
                                original.Add(currentBody, null, BrowserUtil.DropPointPosition.None);
                                // The name is saved across CacheModifiedBody and restored
                                // afterwards, so the body keeps the name it had before the call.
                                string currentBodyoldName = currentBody.FreewayName;
                                mComponent.CacheModifiedBody(currentBody);
                                currentBody.FreewayName = currentBodyoldName;
                            }
                            // The browser is refreshed once, after every body has been moved back.
                            mComponent.UpdateBrowser();
                        }
                        break;
                    }

                case ComponentContentReorderingRequest.ReorderingType.CompInstanceReordering:
                    ComponentInstance seedInstance = mSeedObject as ComponentInstance;
                    mComponent.ReferencedComponentInstances.Remove(seedInstance);
                    // Any original position other than Before, including None, reinserts the
                    // instance after the reference instance.
                    if (mOrigPos == BrowserUtil.DropPointPosition.Before)
                        mComponent.ReferencedComponentInstances.AddBefore(seedInstance, mOriginalDropReference as ComponentInstance);
                    else
                        mComponent.ReferencedComponentInstances.AddAfter(seedInstance, mOriginalDropReference as ComponentInstance);
                    break;
            }
        }

        /// <summary>
        /// Re-execute the reordering
        /// </summary>
        public override void Redo()
        {
            // Repeats the recorded reorder using the drop target and drop position; its steps
            // mirror Undo.
            switch(mReorderType)
            {
                case ComponentContentReorderingRequest.ReorderingType.BodyReordering:

                    if (mDropTargetObject is FreewayBody)
                    {
                        FreewayBody seedBody = mSeedObject as FreewayBody;
                        FreewaySurfaceGroup seedPreviousGroup = seedBody.Group;
                        mComponent.Bodies.Remove(seedBody);
                        seedBody.Group = seedPreviousGroup;
                        // The body goes back beside the body it was dropped on, at the recorded
                        // drop position.
                        mComponent.AddBodyOrdered(seedBody, mDropTargetObject as FreewayBody, mDropPos);
                    }
                    else if (mDropTargetObject is FreewaySurfaceGroup)
                    {
                        // Every body in the map is moved straight into the drop-target group.
                        foreach (KeyValuePair<FreewayBody, FreewaySurfaceGroup> bodyGroupKV in mBodyFromGroupMap)
                        {
                            FreewayBody currentBody = bodyGroupKV.Key;
                            currentBody.Group.Remove(currentBody);
                            FreewaySurfaceGroup target = mDropTargetObject as FreewaySurfaceGroup;
                            target.Add(currentBody, null, BrowserUtil.DropPointPosition.None);
                            string currentBodyoldName = currentBody.FreewayName;
                            mComponent.CacheModifiedBody(currentBody);
                            currentBody.FreewayName = currentBodyoldName;
                        }
                        mComponent.UpdateBrowser();
                    }
                    break;

                case ComponentContentReorderingRequest.ReorderingType.CompInstanceReordering:

                    ComponentInstance seedInstance = mSeedObject as ComponentInstance;
                    mComponent.ReferencedComponentInstances.Remove(seedInstance);
                    // As in Undo, any position other than Before puts the instance after the
                    // drop-target instance.
                    if (mDropPos == BrowserUtil.DropPointPosition.Before)
                        mComponent.ReferencedComponentInstances.AddBefore(seedInstance, mDropTargetObject as ComponentInstance);
                    else
                        mComponent.ReferencedComponentInstances.AddAfter(seedInstance, mDropTargetObject as ComponentInstance);
                    break;
            }
        }

        /// <summary>
        /// Reports a fixed size, whatever number of bodies the map holds.
        /// </summary>
        public override UInt32 Size
        {
            get { return 100; }
        }
    }
}
