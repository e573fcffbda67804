/*
 * Creates a new surface group under either a component's group collection or an existing group,
 * then, when enabled, moves selected entities of the same component into it. Selected solid bodies
 * go straight into the new group, while selected sheet bodies, and the sheet bodies behind
 * selected faces, go into one nested unstitched group that is created only when the first such
 * body turns up. Each move is recorded in a NewGroupTransaction holding the moved bodies and their
 * previous groups, so undo can put them back. The constructor decides the group type and whether
 * the selection is moved; Execute does the work and NewGroup exposes the result.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class NewGroupRequest : BaseComponentRequest
    {
        /// <summary>
        /// Parent that receives the new group; Execute handles only a FreewaySurfaceGroups
        /// collection or a FreewaySurfaceGroup, and any other object leaves the request doing
        /// nothing.
        /// </summary>
        PathedObject mTargetObject;
        FreewaySurfaceGroup mNewGroup;
        /// <summary>
        /// Passed to FreewaySurfaceGroups.Add only; it has no effect when the parent is a single
        /// group.
        /// </summary>
        bool mIsNonDefault;
        /// <summary>
        /// False only from the typed constructor, so special groups such as outline planes are
        /// created empty.
        /// </summary>
        bool mMoveSelected = true;
        SurfaceGroupType mSurfaceGroupType;
        
        /// <summary>
        /// Default form: a geometry group that is a default group and takes in the selection.
        /// </summary>
        public NewGroupRequest(FreewayDocument fwDoc,
                               PathedObject                pObj)
            : base(fwDoc)
        {
            mTargetObject = pObj;
            mIsNonDefault = false;
            mSurfaceGroupType = SurfaceGroupType.kGeomGroup;
            mMoveSelected = true;
        }

        public NewGroupRequest(FreewayDocument fwDoc,
                               PathedObject                pObj,
                               bool                        bIsNonDefault)
            : base(fwDoc)
        {
            mTargetObject = pObj;
            mIsNonDefault = bIsNonDefault;
            mSurfaceGroupType = SurfaceGroupType.kGeomGroup;
            mMoveSelected = true;
        }

        /// <summary>
        /// Typed form: the caller picks the group type and default flag, and the selection is never
        /// moved.
        /// </summary>
        public NewGroupRequest(FreewayDocument fwDoc,
                               PathedObject                pObj,
                               SurfaceGroupType            surfaceGroupType,
                               bool                        bIsNonDefault)
            : base(fwDoc)
        {
            mTargetObject = pObj;
            mIsNonDefault = bIsNonDefault;
            mSurfaceGroupType = surfaceGroupType;
            mMoveSelected = false; // exception - for special surface groups like ground plane and outline planes, we don't move any selected entities
        }

        
        public override void Execute(ref FreewayStatus status)
        {
            FreewaySurfaceGroups freewaySurfaceGroups = mTargetObject.Object as FreewaySurfaceGroups;
            FreewaySurfaceGroup freewaySurfaceGroup = mTargetObject.Object as FreewaySurfaceGroup;
            
            FreewayComponent freewayComponent = null;

            if (freewaySurfaceGroups != null)
            {
                freewayComponent = freewaySurfaceGroups.FreewayComponent;

                // With an unstitched type no group is built at this level, so mNewGroup stays null
                // and the selection-move block below is skipped.
                if (mSurfaceGroupType != SurfaceGroupType.kUnstichedGroup)
                {
                    // The three outline-plane types get a special group that keeps its type; every
                    // other type gets a plain FreewaySurfaceGroup.
                    if ( mSurfaceGroupType == SurfaceGroupType.kOutlinePlaneX ||
                         mSurfaceGroupType == SurfaceGroupType.kOutlinePlaneY ||
                         mSurfaceGroupType == SurfaceGroupType.kOutlinePlaneZ)
                    {
                        mNewGroup = new FreewaySpecialSurfaceGroup(freewayComponent, mSurfaceGroupType);
                    }
                    else
                    {
                        mNewGroup = new FreewaySurfaceGroup(freewayComponent);
                    }
                }
                
                freewaySurfaceGroups.Add(mNewGroup, mIsNonDefault);
            }
            else if (freewaySurfaceGroup != null)
            {
                freewayComponent = freewaySurfaceGroup.FreewayComponent;
                // Under an existing group, an unstitched type builds a
                // FreewayUnstitchedSurfaceGroup nested inside that group.
                if (mSurfaceGroupType == SurfaceGroupType.kUnstichedGroup)
                {
                    mNewGroup = new FreewayUnstitchedSurfaceGroup(freewayComponent);
                }
                else if (mSurfaceGroupType == SurfaceGroupType.kOutlinePlaneX ||
                         mSurfaceGroupType == SurfaceGroupType.kOutlinePlaneY ||
                         mSurfaceGroupType == SurfaceGroupType.kOutlinePlaneZ)
                {
                    mNewGroup = new FreewaySpecialSurfaceGroup(freewayComponent, mSurfaceGroupType);
                }
                else
                {
                    mNewGroup = new FreewaySurfaceGroup(freewayComponent);
                }
                
                freewaySurfaceGroup.Add(mNewGroup);
            }

            // Both must be set: a target of the wrong type leaves freewayComponent null, and that
            // also skips the browser update at the end.
            if (freewayComponent != null && mNewGroup != null)
            {
                FreewayDocument doc = this.FreewayDocument;
                SelectionSet selectionSet = doc.SelectionSet;

                // The list keeps the move order and the map keeps each body's previous group; both
                // are handed to the transaction for undo.
                List<FreewayBody> moved_bodies = new List<FreewayBody>();
                Dictionary<FreewayBody, FreewaySurfaceGroup> bodyToGroupMap = new Dictionary<FreewayBody, FreewaySurfaceGroup>();

                // We shouldn't move selected entities to the new group in case of special ground plane group OR outline plane group

                #region Construct NewGroup and Move Bodies

                // if move selected entities into new group
                if (mMoveSelected)
                {
                    if (freewayComponent != null)
                    {
                        // First pass: only solid bodies owned by this same component are moved;
                        // sheet bodies are handled in the second pass.
                        foreach (PathedObject pobj in selectionSet)
                        {
                            FreewayBody fwBody = pobj.Object as FreewayBody;
                            // operate on solid bodies, not bodies that belong to a stitched surface
                            if ((fwBody != null) && 
                                (fwBody.ASMBodyType == FreewayASMBodyType.kAcisASMSolidBody) &&
                                (fwBody.Owner as FreewayComponent) == freewayComponent)
                            {
                                // The previous group is recorded before the body is removed from
                                // it, so undo can return the body to that group.
                                bodyToGroupMap.Add(fwBody, fwBody.Group);
                                //move it to the new group
                                fwBody.Group.Remove(fwBody);
                                // The body is dropped inside the new group, and its component's
                                // body cache is then told it has changed.
                                mNewGroup.Add(fwBody, null, BrowserUtil.DropPointPosition.INSIDE);
                                moved_bodies.Add(fwBody);
                                (freewayComponent.Bodies as FreewayBodies).CacheModifiedBody(fwBody);
                            }
                        }

                        /*
                         * Use this method to create REDO / UNDO commands for the undo system.
                         * We don't pass status to the transaction because it's too varied an operation
                         * to generically identify inside the transaction.
                         */
                        new NewGroupTransaction(this.FreewayDocument,
                            mTargetObject,
                            mNewGroup,
                            moved_bodies,
                            bodyToGroupMap, mSurfaceGroupType,
                            this.Preview);
                        

                        #region Find all faces in the selection set and move their bodies to the new group
                        // Stays null unless the second pass finds a sheet body, so no empty
                        // unstitched group is ever added.
                        FreewaySurfaceGroup unstitchedSurfaceGroup = null;

                        List<FreewayBody> moved_surfaces = new List<FreewayBody>();
                        Dictionary<FreewayBody, FreewaySurfaceGroup> surfaceGroupMap = new Dictionary<FreewayBody, FreewaySurfaceGroup>();
                        // Second pass: a selected body is taken directly, and a selected face
                        // contributes its payload's body.
                        foreach (PathedObject pobj in selectionSet)
                        {
                            FreewayBody tmpFWBody = null;
                            if (pobj.Object is FreewayBody)
                            {
                                tmpFWBody = pobj.Object as FreewayBody;
                            }
                            else if (pobj.Object is FreewayFace && 
                                     (pobj.Object as FreewayFace).Payload != null)
                            {
                                tmpFWBody = (pobj.Object as FreewayFace).Payload.Body as FreewayBody;
                                if (tmpFWBody != null && 
                                    tmpFWBody.ASMBodyType != FreewayASMBodyType.kAcisSheetBody)
                                {
                                    // A face whose body is not a sheet body is ignored here, since
                                    // solid bodies were handled in the first pass.
                                    tmpFWBody = null;
                                }
                            }

                            // Only sheet bodies of this component qualify, and the map check stops
                            // a body from being moved twice.
                            if (tmpFWBody != null && 
                                (tmpFWBody.ASMBodyType == FreewayASMBodyType.kAcisSheetBody) &&
                                (tmpFWBody.Owner as FreewayComponent) == freewayComponent &&
                                !surfaceGroupMap.ContainsKey(tmpFWBody))
                            {
                                if (unstitchedSurfaceGroup == null)
                                {
                                    // The nested group is created and added to the new group on
                                    // the first qualifying body only.
                                    unstitchedSurfaceGroup = new FreewayUnstitchedSurfaceGroup(freewayComponent);
                                    mNewGroup.Add(unstitchedSurfaceGroup);
                                }
                                // A face and its sheet body both selected, or two faces of one
                                // sheet, move that body only once.
                                surfaceGroupMap.Add(tmpFWBody, tmpFWBody.Group);
                                //move it to the new group
                                tmpFWBody.Group.Remove(tmpFWBody);
                                unstitchedSurfaceGroup.Add(tmpFWBody, null, BrowserUtil.DropPointPosition.INSIDE);
                                moved_surfaces.Add(tmpFWBody);
                                (freewayComponent.Bodies as FreewayBodies).CacheModifiedBody(tmpFWBody);
                            }
                        }
                        #endregion

                        // The nested move gets its own transaction, whose parent is the new group
                        // and whose type is kUnstichedGroup.
                        if (unstitchedSurfaceGroup != null)
                        {
                            // Create the superposed transaction .. a group in the group in the group !
                            PathedObject groupParent = new PathedObject(mNewGroup);
                            new NewGroupTransaction(this.FreewayDocument,
                                groupParent,
                                unstitchedSurfaceGroup,
                                moved_surfaces,
                                surfaceGroupMap, SurfaceGroupType.kUnstichedGroup,
                                this.Preview);
                        }
                    }
                }

                #endregion
            }
            // The browser is refreshed whenever a component was found, even if no group was
            // created.
            if (freewayComponent != null)
            {
                freewayComponent.UpdateBrowser();
            }
        }

        /// <summary>
        /// Null until Execute has created a group.
        /// </summary>
        public FreewaySurfaceGroup NewGroup
        {
            get { return mNewGroup; }
        }
    }
}
