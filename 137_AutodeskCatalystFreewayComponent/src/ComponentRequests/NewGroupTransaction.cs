/*
 * Undo/redo record for creating one surface group and moving bodies into it. It holds the parent,
 * the new group, the moved bodies in order and each body's previous group. Undo returns each body
 * to its previous group and then removes the group from its parent. Redo adds the group back and
 * then moves the same bodies into it again, in the reverse order of Undo.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class NewGroupTransaction : FreewayTransaction
    {
        PathedObject mTargetObject;
        FreewaySurfaceGroup mNewGroup;
        List<FreewayBody> mMovedBodies = new List<FreewayBody>();
        Dictionary<FreewayBody, FreewaySurfaceGroup> mBodyToGroupMap = new Dictionary<FreewayBody,FreewaySurfaceGroup>();
        SurfaceGroupType mSurfaceGroupType;

        public NewGroupTransaction(FreewayDocument doc, PathedObject targetObj, FreewaySurfaceGroup newGroup,
                                   List<FreewayBody> moved_bodies, Dictionary<FreewayBody, FreewaySurfaceGroup> bodyToGroupMap, SurfaceGroupType surfaceGroupType,
                                   bool bForPreview)
            : base(doc, bForPreview)
        {
            mTargetObject = targetObj;
            mNewGroup = newGroup;
            // The caller's list and map are stored directly, not copied.
            mMovedBodies = moved_bodies;
            mBodyToGroupMap = bodyToGroupMap;
            mSurfaceGroupType = surfaceGroupType;
        }

        public override void Undo()
        {
            // Undo the group first
            foreach (FreewayBody fwBody in mMovedBodies)
            {
                FreewaySurfaceGroup freewayGroup = null;
                // A body missing from the map is left where it is on undo.
                if (mBodyToGroupMap.TryGetValue(fwBody, out freewayGroup))
                {
                    freewayGroup.Add(fwBody, null, BrowserUtil.DropPointPosition.INSIDE);
                }
            }

            // The parent's type is checked again here, the same way the request checked it when
            // adding the group.
            FreewaySurfaceGroups freewaySurfaceGroups = mTargetObject.Object as FreewaySurfaceGroups;
            FreewaySurfaceGroup freewaySurfaceGroup = mTargetObject.Object as FreewaySurfaceGroup;
            if (freewaySurfaceGroups != null)
            {
                freewaySurfaceGroups.Remove(mNewGroup);
            }
            else if (freewaySurfaceGroup != null)
            {
                freewaySurfaceGroup.Remove(mNewGroup);
            }
        }

        public override void Redo()
        {
            FreewaySurfaceGroups freewaySurfaceGroups = mTargetObject.Object as FreewaySurfaceGroups;
            FreewaySurfaceGroup freewaySurfaceGroup = mTargetObject.Object as FreewaySurfaceGroup;
            if (freewaySurfaceGroups != null)
            {
                // The non-default flag is read back from the group itself rather than stored from
                // the request.
                bool isNonDefault = !mNewGroup.IsDefaultGroup();
                freewaySurfaceGroups.Add(mNewGroup, isNonDefault);
            }
            else if (freewaySurfaceGroup != null)
            {
                freewaySurfaceGroup.Add(mNewGroup);
            }

            // Redo the body move
            
            foreach (FreewayBody fwBody in mMovedBodies)
            {
                // After an undo the body's current group is its previous group, so this takes it
                // out of there before adding it to the new group.
                fwBody.Group.Remove(fwBody);
                mNewGroup.Add(fwBody, null, BrowserUtil.DropPointPosition.INSIDE);
            }
        }

        public override uint Size
        {
            // Fixed size, whatever the number of moved bodies.
            get { return 100; }
        }

    }
}
