/*
 * Records a paste of copied bodies and their related objects into one component, so the paste can
 * be undone and redone. The constructor takes the pasted entities, the container's feature counts
 * from before and after the paste, and the group each body should belong to. Undo takes those
 * entities out of the paste container and writes back the earlier feature count. Redo puts the
 * entities back, reapplies the groups, writes back the later count and then caches each body as
 * modified. PostRedo refreshes the body browser after a redo.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    internal class CopyBodyTransaction : FreewayTransaction
    {
        /// <summary>
        /// Component the copied entities were pasted into; Undo and Redo add to and remove from its
        /// Bodies, Relationships and Features collections.
        /// </summary>
        FreewayComponent mPasteContainer = null;

        /// <summary>
        /// Mixed list of pasted objects: bodies, relationships, features and assembly constraints.
        /// An object of any other type is passed over by both Undo and Redo.
        /// </summary>
        List<IStorageObject> mCopiedBodyEntities = new List<IStorageObject>();
        /// <summary>
        /// Group to put back on each body during Redo; a body with no entry here keeps whatever
        /// Group it already has.
        /// </summary>
        Dictionary<FreewayBody, FreewaySurfaceGroup> mBodyGroupMap = new Dictionary<FreewayBody, FreewaySurfaceGroup>();

        /// <summary>
        /// Container's FeatureCount before the paste, which Undo writes back; m_nFeatureCountAfter
        /// is the value Redo writes back.
        /// </summary>
        int m_nFeatureCountBefore = 0;
        int m_nFeatureCountAfter = 0;


        internal CopyBodyTransaction(FreewayDocument doc, FreewayComponent pasteContainer, List<IStorageObject> copiedBodyEntities, int nFeatureCountBefore, int nFeatureCountAfter,
                                     Dictionary<FreewayBody, FreewaySurfaceGroup> bodyGroupMap)
            : base(doc, false)
        {
            mPasteContainer = pasteContainer;
            mCopiedBodyEntities = copiedBodyEntities;
            mBodyGroupMap = bodyGroupMap;
            m_nFeatureCountBefore = nFeatureCountBefore;
            m_nFeatureCountAfter = nFeatureCountAfter;
        }


        /// <summary>
        /// The type checks are separate ifs, not else-ifs, so an entity matching several checks is
        /// removed from each matching collection. The feature and relationship browsers are
        /// refreshed once, after the loop.
        /// </summary>
        public override void Undo()
        {
            foreach (IStorageObject curEntity in mCopiedBodyEntities)
            {
                if (curEntity is FreewayBody)
                    mPasteContainer.Bodies.Remove(curEntity as FreewayBody);

                if (curEntity is FreewayRelationship)
                    mPasteContainer.Relationships.Remove(curEntity as FreewayRelationship);

                if (curEntity is FreewayFeature)
                    mPasteContainer.Features.Remove(curEntity as FreewayFeature);

                if (curEntity is FreewayAssyConstraint)
                {
                    Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint fwAssyCnstr = curEntity as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint;
                    // Assembly constraints are handled through their own ParentComponent rather
                    // than the paste container: each is suppressed, then removed, and that
                    // component's constraint browser is refreshed once per constraint.
                    fwAssyCnstr.SetSuppressed(true, false, false);
                    fwAssyCnstr.ParentComponent.AssyConstraints.RemoveAssyConstraint(fwAssyCnstr, false);
                    fwAssyCnstr.ParentComponent.AssyConstraints.UpdateBrowser(false);
                }
            }

            mPasteContainer.FeatureCount = m_nFeatureCountBefore;
            mPasteContainer.Features.UpdateBrowser(false);
            mPasteContainer.Relationships.UpdateBrowser(false);
        }


        public override void Redo()
        {
            foreach (IStorageObject curEntity in mCopiedBodyEntities)
            {
                if (curEntity is FreewayBody)
                {
                    FreewayBody fwBody = curEntity as FreewayBody;
                    {
                        // The group is reassigned before the body is added back to the container.
                        if (mBodyGroupMap.ContainsKey(fwBody))
                            fwBody.Group = mBodyGroupMap[fwBody];
                    }

                    mPasteContainer.Bodies.Add(curEntity as FreewayBody);
                }

                if (curEntity is FreewayRelationship)
                    mPasteContainer.Relationships.Add(curEntity as FreewayRelationship);

                if (curEntity is FreewayFeature)
                    mPasteContainer.Features.Add(curEntity as FreewayFeature);

                if (curEntity is FreewayAssyConstraint)
                {
                    Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint fwAssyCnstr = curEntity as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint;
                    {
                        // Mirror of Undo: the constraint is unsuppressed, then added back to its
                        // parent component.
                        fwAssyCnstr.SetSuppressed(false, false, false);
                        fwAssyCnstr.ParentComponent.AssyConstraints.AddAssyConstraint(fwAssyCnstr, false);
                        fwAssyCnstr.ParentComponent.AssyConstraints.UpdateBrowser(false);
                    }
                }
            }

            // The recorded count is set only after every entity has been re-added.
            mPasteContainer.FeatureCount = m_nFeatureCountAfter;
            mPasteContainer.Features.UpdateBrowser(false);
            mPasteContainer.Relationships.UpdateBrowser(false);

            // Bodies are cached as modified in a second pass, after all relationships, features
            // and constraints are back in place.
            foreach (IStorageObject curEntity in mCopiedBodyEntities)
            {
                if (curEntity is FreewayBody)
                    mPasteContainer.CacheModifiedBody(curEntity as FreewayBody);
            }
        }


        public override void PostRedo()
        {
            (mPasteContainer.Bodies as FreewayBodies).UpdateBrowser();
        }


        /// <summary>
        /// Fixed at 100 however many entities the transaction holds.
        /// </summary>
        public override uint Size
        {
            get { return 100U; }
        }
    }
}
