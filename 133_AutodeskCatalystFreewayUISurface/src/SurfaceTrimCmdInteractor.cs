/*
 * Runs a two-stage surface trim: the user first picks a tool (a sketch-curve chain, a work plane,
 * a surface body or a face), then picks blank faces to trim. A tool pick sets mExecuteContext to
 * ePreviewImprint, so the next ExecuteRequest runs the first stage of an FISurfTrimRequest with
 * the tool and the bodies of every visible component instance, and enables blank selection only on
 * success. Blank picks are limited to faces of imprinted bodies, widened with same-group faces
 * from the request, and outlined with edge adorners. A final non-preview run discards current
 * transactions, turns the picked faces into blank bodies and point signatures, and runs the second
 * stage. Tool and target data live in fields shared by all handlers, and resetting tool data drops
 * the request so the next run starts afresh.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.Components.FITag;
using System.ComponentModel.Design;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.BodyModificationCommands;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Adorners;
using static Autodesk.Catalyst.Components.Interfaces.Core.Singletons;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    /// <summary>
    /// Receives events from two selection states, tool and blank, and feeds their results into one
    /// FISurfTrimRequest. It also builds the temporary preview graphics and names the context page
    /// for the plug-in.
    /// </summary>
    public class SurfaceTrimCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IDisplaysTemporaryGraphics
    {
        /// <summary>
        /// UniqueIdentifier values assigned in CreateCommandStates; every handler compares against
        /// them to tell which state raised an event, so both uses must keep the same string.
        /// </summary>
        const string SURFACE_TRIM_TOOL_SEL_CMDSTATE_ID = "Tool Selection";
        const string SURFACE_TRIM_BLANK_SEL_CMDSTATE_ID = "Blank Selection";

        /// <summary>
        /// Tells ValidateInputsForRequest and ExecuteRequest what the next run should do.
        /// CommandStateEventSink sets eUnknown on each non-query event, and only a tool handler
        /// sets ePreviewImprint again, so the first stage is recomputed only right after the tool
        /// changes.
        /// </summary>
        private enum ExecuteContext
        {
            eUnknown = 0,
            ePreviewImprint
        }

        public SurfaceTrimCmdInteractor(Autodesk.Catalyst.Components.Framework.Objects.Application app, FreewayDocument doc, 
            Command cmd)
            : base(app, doc, cmd)
        {
			IncrementPreviewWithUndo = true;
            CommandSelectionChangeMode = FreewayCmdInteractor.SelectionChangeAllowMode.eDeferSelectionEventsInAction;
        }

        /// <summary>
        /// Builds mBodiesPaths, which maps each body id to the occurrence path it is reached
        /// through and serves as the first-stage blank set. Hidden component instances add no
        /// bodies. When a body id turns up under several occurrences only the first path is kept;
        /// for example, a part placed twice maps its bodies to whichever placement
        /// GetOccurrencePaths returns first. Sets mGotAllPaths, so the map is built on the first
        /// call from PopulateRequestDataFor1stCompute and then reused.
        /// </summary>
        void GetAllPathsAndBodies( )
        {
            mBodiesPaths.Clear();
            FreewayDocument pFreewayDoc = Application.ActiveDocument as FreewayDocument;
            foreach (PathedObject po in pFreewayDoc.GetOccurrencePaths())
            {
                FreewayOccurrencePath path = new FreewayOccurrencePath(po);
                FreewayComponent comp = path.LeafFreewayComponent;
                List<TagIdType> bodyList = new List<TagIdType>();

                if (path.LeafComponentInstance.Visible == true)
                {
                    comp.GetAllBodies(false, ref bodyList);
                }

                if (bodyList.Count != 0)
                {
                    foreach (TagIdType bodyId in bodyList)
                    {
                        if (mBodiesPaths.ContainsKey(bodyId) == false)
                        {
                            mBodiesPaths.Add(bodyId, new FreewayOccurrencePath(po));
                        }
                    }
                }
            }
            
            mGotAllPaths = true;
        }

        /// <summary>
        /// Asks the leaf component of every occurrence path to refresh its browser entry. It is
        /// called after current transactions are discarded and when the command ends, so the
        /// browser matches the model again.
        /// </summary>
        void UpdateBrowserInTrim()
        {
            FreewayDocument pFreewayDoc = Application.ActiveDocument as FreewayDocument;
            foreach (PathedObject po in pFreewayDoc.GetOccurrencePaths())
            {
                FreewayOccurrencePath path = new FreewayOccurrencePath(po);
                FreewayComponent comp = path.LeafFreewayComponent;
                comp.UpdateBrowser();
            }
        }
        
         /// <summary>
         /// Loads tool and blank data into mRequest for the first stage. A surface body takes
         /// precedence over a tool face. A work plane and a curve chain are added on their own,
         /// whichever of those two is set. The plane is passed as Clone() of its bounded location,
         /// not the location object itself. Every visible body from GetAllPathsAndBodies becomes a
         /// first-stage blank. Does nothing while no request exists.
         /// </summary>
         void PopulateRequestDataFor1stCompute()
        {
            if (mRequest == null)
            {
                return;
            }

            if (mToolSurfaceBodyId != null)
            {
                mRequest.SetToolBody(mToolSurfaceBodyId, mToolPath);
            }

            else if (mToolFaceTagId != null)        // Solid Face Selection of Cylinder, Box, can come MasterBody id as well
            {
                mRequest.SetToolFace(mToolFaceTagId, mToolPath);
            }
            
            // The visible-body map is gathered lazily on the first first-stage run; mGotAllPaths
            // is never cleared in this class.
            if (mGotAllPaths == false)
            {
                GetAllPathsAndBodies();
            }

            if (mToolPlane != null)
            {
                mRequest.SetToolWorkplane((Catalyst.Components.Core.Math.BoundedPlane)(mToolPlane.Location.Clone()), mToolPath);
            }

            if (mToolCurves.Count > 0)
            {
                mRequest.SetToolCurves(mToolCurves, mToolNormalDirection, mToolPath, mIsClosedChain);
            }

            if (mBodiesPaths.Count > 0)
            {
                mRequest.SetBlankBodiesForFirstStage(mBodiesPaths);
            }
        }

        /// <summary>
        /// Prepares mRequest for the second stage. Everything except the tool data is cleared, then
        /// each target body with its occurrence path is added, along with the face signatures. With
        /// no target bodies the request keeps only the tool data. Must run after
        /// GenerateDataFor2ndCompute, which fills mTargetBodiesMap and mSignatures.
        /// </summary>
        void PopulateRequestDataFor2ndCompute()
        {
            if (mRequest == null)
            {
                return;
            }
            mRequest.ClearAllButToolData();
            if (mTargetBodiesMap.Count > 0)
            {
                Dictionary<TagIdType, FreewayOccurrencePath> pBlankBodies = new Dictionary<TagIdType,FreewayOccurrencePath>();
                // mTargetBodiesMap stores plain PathedObject values, while the request takes
                // FreewayOccurrencePath, so each value is wrapped here.
                foreach (KeyValuePair<TagIdType, Catalyst.Components.Core.Utility.PathedObject> kvp in mTargetBodiesMap)
                {
                    pBlankBodies.Add(kvp.Key, new FreewayOccurrencePath(kvp.Value));
                }
                mRequest.SetBlankBodiesForSecondStage(pBlankBodies);

                mRequest.AddSignatures(mSignatures);
            }
        }

        /// <summary>
        /// Derives the second-stage inputs from the picked faces. Each face's owning body is
        /// entered once in mTargetBodiesMap, with the path of the first face seen for it, and a
        /// signature point is computed for each face. For example, three picked faces on two bodies
        /// give two body entries and up to three signatures, each mapping a point to its body's
        /// tag.
        /// </summary>
        void GenerateDataFor2ndCompute()
        {
            if (mTargetFacesMap.Count > 0)
            {
                FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
                foreach (TagIdType faceId in mTargetFacesMap.Keys)
                {
                    Face face = doc.GetEntityFromTag(faceId) as Face;
                    FreewayBody fBody = face.Payload.Body as FreewayBody;
                    if (mTargetBodiesMap.ContainsKey(fBody.Tag) == false)
                    {
                        mTargetBodiesMap.Add(fBody.Tag, mTargetFacesMap[faceId]);
                    }

					// The point starts at the origin and GenerateFaceSignature fills it in; it is
					// stored only when that call reports success. Dictionary.Add throws if a point
					// already present as a key comes up again.
					Autodesk.Catalyst.Components.Core.Math.Point3d pt = new Catalyst.Components.Core.Math.Point3d(0,0,0);
					if ( FIBodyUtility.GenerateFaceSignature( faceId, ref pt ) )
					{
						mSignatures.Add(pt, fBody.Tag);
					}
                }
            }
        }

        /// <summary>
        /// Decides whether the base class should run ExecuteRequest. Right after a tool pick it
        /// always allows the run, so the first stage can compute. Otherwise a run needs at least
        /// one picked target face.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (this.mExecuteContext == ExecuteContext.ePreviewImprint)
            {
                return true;
            }

            if (this.mExecuteContext != ExecuteContext.eUnknown && preview == true)
            {
                return false;
            }
            else if (mTargetFacesMap.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Runs one of the two trim stages. A preview run with no fresh tool pick does nothing.
        /// After a tool pick the first stage runs as a non-preview change even when a preview was
        /// asked for. A final run with no fresh tool pick removes adorners, deletes the request's
        /// first-stage trim data, discards current transactions, refreshes the browser and runs the
        /// second stage. Every run that passes the early return ends by setting the blank state's
        /// pill item to mbCanSelectBlanks.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (this.mExecuteContext == ExecuteContext.eUnknown)
            {
                if (preview == true)
                {
                    return;
                }
            }

            // The request is created on demand and reused across runs until ResetToolData drops
            // it; the first stage overrides the preview flag given here with false.
            if (mRequest == null)
            {
                mRequest = new FISurfTrimRequest(Application.ActiveDocument as FreewayDocument,
                    this.mActiveComponent, preview);
            }

            if (this.mExecuteContext == ExecuteContext.ePreviewImprint)
            {
                
                PopulateRequestDataFor1stCompute();
                // Blank selection stays disabled while the first stage runs and is re-enabled only
                // when ProcessChangeRequest returns an OK status, so blanks can be picked only
                // after a successful imprint.
                mbCanSelectBlanks = false;
                mRequest.ComputeFirstStep = true;
                mRequest.Preview = false;
                (Application.ActiveDocument as FreewayDocument).ProcessChangeRequest(mRequest, ref status);
                if (status.IsOK() == true)
                {
                    mbCanSelectBlanks = true;
                }
            }

            else if (preview == false)
            {
                this.RemoveAdorners();
                mRequest.ComputeFirstStep = false;
                mRequest.DeleteUCSurfTrim();
                // Face and body data are gathered from the picked faces before current
                // transactions are discarded, and the request is filled from those maps only
                // afterwards.
                GenerateDataFor2ndCompute();
               
                // Discarding current transactions here is followed at once by a browser refresh,
                // so the browser reflects the model after the discard.
                Application.TransactionManager.UndoForDiscardCurrentTransactions(false);
                UpdateBrowserInTrim();
                PopulateRequestDataFor2ndCompute();
                (Application.ActiveDocument as FreewayDocument).ProcessChangeRequest(mRequest, ref status);
            }

            SelectionCommandState blankSelCmdState =
                base.GetCommandState(SURFACE_TRIM_BLANK_SEL_CMDSTATE_ID) as SelectionCommandState;

            SelectionPill.EnableItems(blankSelCmdState, mbCanSelectBlanks);
        }


        /// <summary>
        /// Refreshes the browser and removes the edge adorners before the base class ends the
        /// command, whatever the reason for ending.
        /// </summary>
        public override void OnEnd(ReasonsForEnding reason)
        {
            UpdateBrowserInTrim();
            RemoveAdorners();
			base.OnEnd( reason );
        }

        /// <summary>
        /// Always allows the selection pill, which ExecuteRequest and ResetToolData use to enable
        /// and disable the blank item.
        /// </summary>
        public override bool IsSelectionPillAllowed()
        {
            return true;
        }

        /// <summary>
        /// Creates the two selection states in order. The tool state comes first: it is active by
        /// default, takes one face, edge, sketch edge or work plane on any body type, and works as
        /// a chain selection. The blank state then takes faces and bodies of surface bodies only,
        /// needs no valid selection for preview, and draws its own selection graphics. Neither
        /// state is valid for auto-select.
        /// </summary>
        protected override void CreateCommandStates()
        {
            ChainSelectionCommandState chainSelCmdState = new ChainSelectionCommandState(Application, this, "ChainSelSet");
            chainSelCmdState.SetSelectionCmdStateFilter
                (SelectionCommandState.SelectionCmdStateFilter.eFaceFilter |
                 SelectionCommandState.SelectionCmdStateFilter.eEdgeFilter |
                 SelectionCommandState.SelectionCmdStateFilter.eSketchEdgeFilter |
                SelectionCommandState.SelectionCmdStateFilter.eWorkPlaneFilter
                );

            chainSelCmdState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.eAnyBodyFilter);
            chainSelCmdState.UniqueIdentifier = SURFACE_TRIM_TOOL_SEL_CMDSTATE_ID;
            chainSelCmdState.ControlText = Properties.Resources.IDS_SURF_TRIM_TOOL_CONTROL_TEXT;
            chainSelCmdState.ControlRibbonGroupName = Properties.Resources.IDS_SURF_TRIM_SELECTIONS_RIBBON_NAME;
            // One tool at a time; ProcessToolSelection still loops over the set, so with several
            // objects the last one processed wins.
            chainSelCmdState.MultiSelection = false;
            chainSelCmdState.GlyphToolTipIdentifier = GlyphNames.SplitToolSelGlyphToolTip;
            chainSelCmdState.GlyphText = Properties.Resources.IDS_SURF_TRIM_TOOL_RESET;
            chainSelCmdState.DefaultActive = true;
            chainSelCmdState.Prompt = Properties.Resources.IDS_SURF_TRIM_TOOL_PROMPT;
            chainSelCmdState.ValidForAutoSelect = false;
            chainSelCmdState.IconSatisfied = ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Selected, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Selected.Size); ;
            chainSelCmdState.IconUnSatisfied = ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Unselected, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Unselected.Size);
            chainSelCmdState.IconDisabled = ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Disabled, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Disabled.Size);
            AddCommandState(chainSelCmdState);

            SelectionCommandState blankSelectionCmdState = new SelectionCommandState(Application, this, "FaceSelSet", true);
            blankSelectionCmdState.SetSelectionCmdStateFilter
                (SelectionCommandState.SelectionCmdStateFilter.eFaceFilter |
                SelectionCommandState.SelectionCmdStateFilter.eBodyFilter);

            blankSelectionCmdState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.eSurfaceBodyFilter);
            blankSelectionCmdState.UniqueIdentifier = SURFACE_TRIM_BLANK_SEL_CMDSTATE_ID;
            blankSelectionCmdState.ValidSelectionEssentialForCmdPreview = false;
            blankSelectionCmdState.CreatesSelectionGraphics = true;
            blankSelectionCmdState.Prompt = Properties.Resources.IDS_SURF_TRIM_BLANK_PROMPT;
            blankSelectionCmdState.IconSatisfied = ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Selected, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Selected.Size); ;
            blankSelectionCmdState.IconUnSatisfied = ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Unselected, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Unselected.Size);
            blankSelectionCmdState.IconDisabled = ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Disabled, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Disabled.Size);
            blankSelectionCmdState.ValidForAutoSelect = false;

            AddCommandState(blankSelectionCmdState);

        }

        /// <summary>
        /// Routes selection-state events. When the tool state completes, a query for the next state
        /// switches to the blank state only once the first stage has succeeded; otherwise the
        /// default is left alone. Every other event first resets mExecuteContext to eUnknown, so
        /// the next run recomputes the first stage only if a tool handler sets ePreviewImprint
        /// again. Events are then dispatched by the sender's identifier and by the type of their
        /// arguments.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            FreewayCommandState cmdState = sender as FreewayCommandState;
            QueryNextSelectionStateOnCompletionArgs queryArgs = cmdEventArgs as QueryNextSelectionStateOnCompletionArgs;
            
            if (queryArgs != null)
            {
                SelectionCommandState toolSelCmdState = sender as SelectionCommandState;

                if (toolSelCmdState.UniqueIdentifier == SURFACE_TRIM_TOOL_SEL_CMDSTATE_ID && mbCanSelectBlanks == true)
                {
                    SelectionCommandState blankSelCmdState =
                        base.GetCommandState(SURFACE_TRIM_BLANK_SEL_CMDSTATE_ID) as SelectionCommandState;

                    queryArgs.mNextSelStateToActivate = blankSelCmdState;
                }
               
                return;
            }

            this.mExecuteContext = ExecuteContext.eUnknown;
            SelectionCommandStateEventArgs selStateEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            ChainSelectionCommandStateEventArgs chainSelStateEventArgs = cmdEventArgs as ChainSelectionCommandStateEventArgs;
            if (cmdState.UniqueIdentifier == SURFACE_TRIM_TOOL_SEL_CMDSTATE_ID)
            {
                if (selStateEventArgs != null)
                {
                    HandleToolSelectionStateEvent(selStateEventArgs, cmdState);
                }
                else if (chainSelStateEventArgs != null)
                {
                    HandleChainSelectionEvents(chainSelStateEventArgs, cmdState);
                }

            }
            else if (cmdState.UniqueIdentifier == SURFACE_TRIM_BLANK_SEL_CMDSTATE_ID)
            {
                if (selStateEventArgs != null)
                {
                    HandleTargetSelectionStateEvent(selStateEventArgs, cmdState);
                }
            }
        }

        /// <summary>
        /// Handles chain events from the tool state. A candidate chain passing through is processed
        /// directly. A modified selection first clears all tool and target data, discards current
        /// transactions and refreshes the browser, so the new chain starts clean. A cancelled chain
        /// drops only the profile-chain fields.
        /// </summary>
        private void HandleChainSelectionEvents(ChainSelectionCommandStateEventArgs chainSelStateEventArgs,
            FreewayCommandState freewayCmdState)
        {
            SelectionCommandState toolSelCmdState = this.GetCommandState<SelectionCommandState>(SURFACE_TRIM_TOOL_SEL_CMDSTATE_ID);

            // You need to call this to trigger postRun on ChainCollector
            // Somehow without this, this cmd state keep asking for chain selection
            // in DoAction at Command Framework.
            SelectionSet selSet = toolSelCmdState.GetSelectionSet();

            switch (chainSelStateEventArgs.mSelectionStateContext)
            {
                case ChainSelectionCommandStateEventArgs.ChainSelectionStateContext.eCandidateChainSelectionPassThrough:
                    {
                        mChainCollector = chainSelStateEventArgs.mChainCollector;
                        ProcessChainSelectionData(true);
                    }
                    break;
                case ChainSelectionCommandStateEventArgs.ChainSelectionStateContext.eSelectionModified:
                    {
                        mChainCollector = chainSelStateEventArgs.mChainCollector;
                        ResetTargetData();
                        ResetToolData();
                        Application.TransactionManager.UndoForDiscardCurrentTransactions(false);
                        UpdateBrowserInTrim();
                        ProcessChainSelectionData(true);
                    }
                    break;
                case ChainSelectionCommandStateEventArgs.ChainSelectionStateContext.eChainSelectionCancelled:
                    {
                        this.ResetProfileChainData();
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies tool curves out of the collector. Tool path, normal, active component and output
        /// curves are set only when the chain's first input parent curve is a sketch curve. The
        /// normal is the Z axis (0,0,1) multiplied by the sketch transform; for example, an
        /// identity transform leaves it at (0,0,1). mExecuteContext becomes ePreviewImprint even
        /// when no chain or sketch curve is found, so the next run still attempts a first stage.
        /// </summary>
        private void ProcessChainSelectionData(bool bToolModified)
        {
            if (mChainCollector == null)
            {
                return;
            }
            // Profile fields are cleared first, so a chain with no sketch curve leaves no stale
            // curves or path behind.
            this.ResetProfileChainData();

            int chainCount = mChainCollector.ChainCount();
            if (chainCount > 0)
            {
                PathedObjectChain chain = mChainCollector.AllChains()[0]; // Currently chooses the 1st chain
                mIsClosedChain = chain.IsChainClosed;

                List<PathedObject> inputParentCurves = chain.GetInputParentCurves();

                if (inputParentCurves.Count > 0)
                {
                    SketchCurve sketchCurve = inputParentCurves[0].Object as SketchCurve;
                    if (sketchCurve != null)
                    {
                        mToolPath = new FreewayOccurrencePath(inputParentCurves[0]);
                        Vector3d normalDir = new Vector3d(0, 0, 1);

                        // needed for WorkPoints and other components that have grounded sketches
                        mToolNormalDirection = sketchCurve.Sketch.Transform * normalDir;
                        mActiveComponent = sketchCurve.Sketch.ComponentDefinition as FreewayComponent;
                        mToolCurves = chain.GetOutputCurves();
                    }
                }
            }
            this.mExecuteContext = ExecuteContext.ePreviewImprint;
        }

        /// <summary>
        /// Handles tool-state events. Adding a tool rebuilds tool data from the whole selection
        /// set. Removing or cancelling it clears tool and target data, discards current
        /// transactions and refreshes the browser. Additions and removals raised by this class's
        /// own selection changes are ignored.
        /// </summary>
        private void HandleToolSelectionStateEvent(SelectionCommandStateEventArgs selStateEventArgs,
            FreewayCommandState freewayCmdState)
        {
            SelectionSet selSet = selStateEventArgs.mSelectionSet;

            switch (selStateEventArgs.mSelectionStateContext)
            {
                case SelectionCommandStateEventArgs.SelectionStateContext.eGetPermittedObject:
                    {
                        SelectionEventQueryContext queryContext =
                            selStateEventArgs.mSelectionEventContext as SelectionEventQueryContext;

                        // Permission starts granted, so work planes and faces of non-surface
                        // bodies pass. It is revoked for sketch-profile faces, faces of surface
                        // bodies, and bodies that are solid or of surface type, and a sketch curve
                        // is always permitted, overriding any earlier refusal.
                        queryContext.IsPermitted = true;
                        Selection lastSelection = selStateEventArgs.mLastSelection;
                        PathedObject pathedObject = lastSelection.PathedObject;

                        FreewayFace face = pathedObject.Object as FreewayFace;
                        if (face != null)
                        {

                            if (CreationalCommandUtil.IsEntitySketchProfile(face))
                            {
                                queryContext.IsPermitted = false;
                            }
                            FreewayBody body = face.Payload.Body as FreewayBody;

                            if (FIBodyUtility.IsSurfaceBody(body.Tag))
                            {
                                queryContext.IsPermitted = false;
                            }
                        }
                        FreewayBody body2 = pathedObject.Object as FreewayBody;
                        if (body2 != null)
                        {
                            if (FIBodyUtility.IsSolidBody(body2.Tag) == true)
                            {
                                queryContext.IsPermitted = false;
                            }

                            if (body2.BodyType == FreewayBodyType.eSurfaceBody)
                            {
                                queryContext.IsPermitted = false;
                            }
                        }

                        SketchCurve sketchCurve = pathedObject.Object as SketchCurve;
                        if (sketchCurve != null)
                        {
                            queryContext.IsPermitted = true;
                        }
                    }
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionAdded:
                    {
                        if (mbSelfSelecting == true)
                        {
                            return;
                        }
                        ProcessToolSelection(selSet, freewayCmdState);                       
                    }
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionRemoved:
                    {
                        if (mbSelfSelecting == true)
                        {
                            return;
                        }                        
                        ResetTargetData();
                        ResetToolData();
                        Application.TransactionManager.UndoForDiscardCurrentTransactions(false);
                        UpdateBrowserInTrim();
                    }
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionCancelled:
                    {
                        ResetToolData();
                        ResetTargetData();
                        Application.TransactionManager.UndoForDiscardCurrentTransactions(false);
                        UpdateBrowserInTrim();
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles blank-state events. Picks that hit two or more candidates at the cursor trigger
        /// a preview. Added faces go through AddFace. A removal that empties the set clears all
        /// targets; otherwise the removed face and its group leave through RemoveFace. The view is
        /// redrawn unless the change came from this class or the pick was not the last of its
        /// batch.
        /// </summary>
        private void HandleTargetSelectionStateEvent(SelectionCommandStateEventArgs selStateEventArgs,
            FreewayCommandState freewayCmdState)
        {
            SelectionSet selSet = selStateEventArgs.mSelectionSet;

            bool bNotifyListeners = false;
            // Stays true unless an added selection reports it is not the last of its batch, so
            // only the final pick of a batch causes a redraw.
            bool bIsLastSelection = true;
       
            switch (selStateEventArgs.mSelectionStateContext)
            {
                case SelectionCommandStateEventArgs.SelectionStateContext.eGetPermittedObject:
                    {
                        SelectionEventQueryContext queryContext = 
                            selStateEventArgs.mSelectionEventContext as SelectionEventQueryContext;

                        queryContext.IsPermitted = false;
                        Selection lastSelection = selStateEventArgs.mLastSelection;
                        PathedObject pathedObject = lastSelection.PathedObject;

						// The Face-and-body filter on this state also lets body picks reach this
						// point; only faces may be permitted.
						Face face = pathedObject.Object as Face;
                        if (face == null)
                        {
                            break;
                        }
                        FreewayBody body = face.Payload.Body as FreewayBody;

						// Only faces of bodies the request lists as imprinted are permitted, so
						// nothing is permitted while mRequest is null.
						if (this.mRequest != null && this.mRequest.DoesBodyBelongToImprintedBodies(body.Tag) == true)
						{
							queryContext.IsPermitted = true;
						}
                    }
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.eTwoOrMoreSelectionCandidatesAtCursor:
                    {
						selStateEventArgs.eventTriggersPreview = true;
                    }
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionAdded:
                    if (mbSelfSelecting == false)
                    {
                        Selection selection = selStateEventArgs.mLastSelection;
                        bIsLastSelection = selection.SelectionContext.IsLastSelection;

                        PathedObject pathObj = selection.PathedObject;
                        AddFace(pathObj);
                    }
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionRemoved:
                    // An empty set clears all target data even during this class's own removals,
                    // because the count check comes before the self-selecting check.
                    if (selSet.Count == 0)
                    {
                        this.ResetTargetData();
                    }
                    else if (mbSelfSelecting == false)
                    {
                        Selection selection = selStateEventArgs.mLastSelection;
                        PathedObject pathObj = selection.PathedObject;
                        RemoveFace(pathObj);
                    }
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.eSelectionCancelled:
                    {
                        ResetTargetData();
                    }
                    break;
                case SelectionCommandStateEventArgs.SelectionStateContext.eDropped:
                case SelectionCommandStateEventArgs.SelectionStateContext.eIsSelectionFinished:
                case SelectionCommandStateEventArgs.SelectionStateContext.eTerminateAndRestart:
                case SelectionCommandStateEventArgs.SelectionStateContext.eComplete:
                default:
                    break;
            }
            if ((mbSelfSelecting == false) && (bNotifyListeners == false) && (bIsLastSelection == true))
            {
                Document.Draw();
            }
        }

        /// <summary>
        /// Records a picked face under its face id, with a new PathedObject built from the given
        /// path. Returns false when the id is already present, so callers can tell a repeated pick.
        /// </summary>
        private bool AddFaceToMap(SelectedFaceInformation selFaceInfo, PathedObject pObj)
        {
            if (mTargetFacesMap.ContainsKey(selFaceInfo.mFaceId) == false)
            {
                mTargetFacesMap.Add(selFaceInfo.mFaceId, new PathedObject(pObj));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the faces the request groups with the seed face to both the document selection and
        /// mTargetFacesMap. Each group face's path is the seed's path with its last element
        /// replaced by the group face, so the two share everything but that element.
        /// mbSelfSelecting is raised around the selection add so the blank handler ignores the
        /// event it causes. Returns whether any face was added; with no request, none is.
        /// </summary>
        private bool AddSameGroupFaces(PathedObject pObj, TagIdType seedFaceID)
        {
            bool bAdded = false;
            SelectionCommandState blankSelectionCmdState =
            this.GetCommandState<SelectionCommandState>(SURFACE_TRIM_BLANK_SEL_CMDSTATE_ID);
            List<TagIdType> sameGroupFaces = new List<TagIdType>();
            if (mRequest != null)
            {
                mRequest.GetSameGroupFaces(seedFaceID, ref sameGroupFaces);
                for (int ii = 0, nn = sameGroupFaces.Count; ii < nn; ii++)
                {
                    TagIdType faceId = sameGroupFaces[ii];
                    if (mTargetFacesMap.ContainsKey(faceId) == false)
                    {
                        Face groupFace = ((FreewayDocument)Document).GetEntityFromTag(faceId) as Face;
                        PathedObject pObjGroupFace = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(pObj);
                        pObjGroupFace.Pop();
                        pObjGroupFace.Push(groupFace);

                        mbSelfSelecting = true;
                        if (Document.SelectionSet.Contains(pObjGroupFace) == false)
                        {
                            Selection postSelected =
                                new Selection(new DefaultSelectionContext(false), pObjGroupFace);
                            Document.SelectionSet.Add(postSelected);
                        }
                        mbSelfSelecting = false;

                        SelectedFaceInformation selFaceInfo =
                            blankSelectionCmdState.GetSelectedEntityInfo(pObjGroupFace) as SelectedFaceInformation;

                        AddFaceToMap(selFaceInfo, pObjGroupFace);
                        bAdded = true;
                    }
                }
            }
            return bAdded;
        }

        /// <summary>
        /// Gather all edges from mTargetFacesMap and adorn them.
        /// </summary>
        private void GetEdgesofTargetFacesToAdorn()
        {
            if (mTargetFacesMap.Count > 0)
            {
                foreach (TagIdType faceId in mTargetFacesMap.Keys)
                {
                    List<TagIdType> edges = new List<TagIdType>();
                    FIBodyUtility.GetEdgesFromFace(faceId, ref edges);
                    foreach (TagIdType edge in edges)
                    {
                        // An edge shared by two target faces is stored once, with the path of the
                        // first face enumerated.
                        if (mEdgesPathMap.ContainsKey(edge) == false)
                        {
                            mEdgesPathMap.Add(edge, mTargetFacesMap[faceId]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add APath-based Edge Adorners to Scene graph.
        /// </summary>
        private void AddEdgeAdorners()
        {
            foreach (TagIdType tagId in mEdgesPathMap.Keys)
            {
                Edge edge = ((FreewayDocument)Document).GetEntityFromTag(tagId) as Edge;
                PathedObject edgePath = new PathedObject(mEdgesPathMap[tagId]);
                // The face path is cut back to its first Body element, then the body's Edges
                // collection and the edge itself are pushed, giving an occurrence, body, edges,
                // edge path for the adorner.
                edgePath.PopToFirst(typeof(Body), true);
                edgePath.Push(edge.Payload.Body.Edges);
                edgePath.Push(edge);
                Adorner adorner = new BlueEdgeAdorner(edgePath);
                if (adorner != null)
                {
                    // Adorners are tracked in mAdorners as well as in the document, so
                    // RemoveAdorners can take back exactly the ones added here.
                    mAdorners.Add(adorner);
                    Document.Adorners.Add(adorner);
                }
            }
        }

        /// <summary>
        /// Remove All Edge Adorners in one go.
        /// </summary>
        private void RemoveAdorners()
        {
            mAdorners.ForEach(adr => Document.Adorners.Remove(adr));
            mAdorners.Clear();
            // The edge map is cleared too, so the next GetEdgesofTargetFacesToAdorn rebuilds it
            // from the current target faces only.
            mEdgesPathMap.Clear();
        }
        
        /// <summary>
        /// Adds a picked blank face and its group to the targets, then redraws edge adorners for
        /// the whole set. A face already in the map is taken back out of the document selection,
        /// under mbSelfSelecting so the handler ignores it, and the method returns false. Adorners
        /// are removed and rebuilt rather than patched, so each call reflects the complete target
        /// set.
        /// </summary>
        private bool AddFace(Autodesk.Catalyst.Components.Core.Utility.PathedObject pObj)
        {
            SelectionCommandState blankSelectionCmdState =
            this.GetCommandState<SelectionCommandState>(SURFACE_TRIM_BLANK_SEL_CMDSTATE_ID);

            SelectedFaceInformation selFaceInfo =
                blankSelectionCmdState.GetSelectedEntityInfo(pObj) as SelectedFaceInformation;

            bool bAdded = AddFaceToMap(selFaceInfo, pObj);
            if (bAdded == false)
            {
                mbSelfSelecting = true;

                if (Document.SelectionSet.Contains(pObj))
                {
                    Document.SelectionSet.Remove(pObj);
                }
                mbSelfSelecting = false;

                return false;
            }

            //Optional additional faces to blank due to geometric similarity.
            AddSameGroupFaces(pObj, selFaceInfo.mFaceId);

            RemoveAdorners();
            GetEdgesofTargetFacesToAdorn();
            AddEdgeAdorners();
            return true;
        }

        /// <summary>
        /// Drops a deselected face together with the faces the request groups with it. Each group
        /// face still in the map is removed from the map and, under mbSelfSelecting, from the
        /// document selection. A face not in the map is ignored. Only ids returned by
        /// GetSameGroupFaces leave the map, and with no request none do; once the face is found in
        /// the map, adorners are rebuilt either way.
        /// </summary>
        private void RemoveFace(PathedObject pObj)
        {
            SelectionCommandState blankSelectionCmdState =
            this.GetCommandState<SelectionCommandState>(SURFACE_TRIM_BLANK_SEL_CMDSTATE_ID);
            
            SelectedFaceInformation selFaceInfo =
                blankSelectionCmdState.GetSelectedEntityInfo(pObj) as SelectedFaceInformation;
            TagIdType faceId = selFaceInfo.mFaceId;

            if (mTargetFacesMap.ContainsKey(faceId) == false)
            {
                return;
            }

            List<TagIdType> sameGroupFaces = new List<TagIdType>();

            if (mRequest != null)
            {
                mRequest.GetSameGroupFaces(faceId, ref sameGroupFaces);
                for (int ii = 0, nn = sameGroupFaces.Count; ii < nn; ii++)
                {
                    TagIdType tid = sameGroupFaces[ii];
                    if (mTargetFacesMap.ContainsKey(tid) == true)
                    {
                        Face groupFace = ((FreewayDocument)Document).GetEntityFromTag(tid) as Face;
                        PathedObject pObjGroupFace = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(pObj);
                        pObjGroupFace.Pop();
                        pObjGroupFace.Push(groupFace);

                        mbSelfSelecting = true;
                        if (Document.SelectionSet.Contains(pObjGroupFace) == true)
                        {
                            Document.SelectionSet.Remove(pObjGroupFace);
                        }

                        mTargetFacesMap.Remove(tid);
                        mbSelfSelecting = false;
                    }
                }
            }
            RemoveAdorners();
            GetEdgesofTargetFacesToAdorn();
            AddEdgeAdorners();
        }

        /// <summary>
        /// Clears only the curve-chain part of the tool: curves, normal, active component and tool
        /// path. Work plane, face and surface body ids are left to ResetToolData.
        /// </summary>
        private void ResetProfileChainData()
        {
            mToolCurves.Clear();
            mToolNormalDirection = new Vector3d();
            mActiveComponent = null;
            mToolPath = null;
        }

        /// <summary>
        /// Rebuilds tool data from the tool-state selection. Work planes, surface bodies and faces
        /// each set the tool path and active component. Bodies that are not surface bodies, and
        /// other object types, set nothing. The first stage is requested only when the set is not
        /// empty.
        /// </summary>
        private void ProcessToolSelection(SelectionSet selSet, FreewayCommandState freewayCmdState)
        {
            // Starting with ResetToolData drops the old request, so the next run creates a new one
            // for this tool.
            this.ResetToolData();

            if (selSet.Count > 0)
            {
                foreach (PathedObject pObj in selSet)
                {
                    FreewayWorkPlane workPlane = pObj.Object as FreewayWorkPlane;
                    FreewayFace face = pObj.Object as FreewayFace;
                    FreewayBody body = pObj.Object as FreewayBody;

                    if (workPlane != null)
                    {
                        mToolPlane = workPlane;
                        mToolPath = new FreewayOccurrencePath(pObj);
                        mActiveComponent = workPlane.Component as FreewayComponent;
                    }
                    else if (body != null)
                    {
                        if (FIBodyUtility.IsSurfaceBody(body.Tag) == true)
                        {
                            mToolSurfaceBodyId = body.Tag;
                            mActiveComponent = body.Owner as FreewayComponent;
                            mToolPath = new FreewayOccurrencePath(pObj);
                        }
                    }
                    else if (face != null)
                    {
                        FreewayProviderInformationForFace provInfo =
                            face.ProviderInformation as FreewayProviderInformationForFace;

                        mToolFaceTagId = provInfo.mFaceID;
                        FreewayBody fBody = face.Payload.Body as FreewayBody;
                        mActiveComponent = fBody.Owner as FreewayComponent;
                        mToolPath = new FreewayOccurrencePath(pObj);
                    }
                }
                mExecuteContext = ExecuteContext.ePreviewImprint;
            }
        }

        /// <summary>
        /// Clears every tool field and drops the request after telling it to clear its data, so the
        /// next ExecuteRequest builds a new one. The blank item in the pill stays disabled until a
        /// new first stage succeeds.
        /// </summary>
        private void ResetToolData()
        {
            if (mRequest != null)
            {
                mRequest.ClearAllData();
                mRequest = null;
            }
            mToolPlane = null;
            mToolPath = null;
            mToolSurfaceBodyId = null;
            mToolFaceTagId = null;

            this.ResetProfileChainData();

            mbCanSelectBlanks = false;
            SelectionCommandState blankSelCmdState =
                base.GetCommandState(SURFACE_TRIM_BLANK_SEL_CMDSTATE_ID) as SelectionCommandState;

            SelectionPill.EnableItems(blankSelCmdState, false);
        }


        /// <summary>
        /// Clears picked faces, derived target bodies and their edge adorners; tool data and the
        /// request are kept.
        /// </summary>
        private void ResetTargetData() 
        {
            mTargetFacesMap.Clear();
            mTargetBodiesMap.Clear();
            RemoveAdorners();
        }

        /// <summary>
        /// Supplies the temporary preview graphics. Nothing is done until a preview body set or an
        /// active component exists. The preview set is created once from the active component's
        /// bodies. On later calls, if it holds bodies, the source Bodies is made active again, and
        /// the preview is cleared when there is no curve tool. With a request and a curve chain or
        /// work plane, a preview tool body is built, and any failure is added to status.
        /// </summary>
        public void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {

            if (mTempGraphicsBodies == null && mActiveComponent == null)
            {
                return;
            }
            
            if (mTempGraphicsBodies == null)
            {
                mTempGraphicsBodies = new FreewayPreviewBodies(mActiveComponent.Bodies);
            }
            else if (mTempGraphicsBodies.Target.Count > 0)
            {
                // The preview keeps its bodies in a plain list; the Bodies it was made for is its Source.
                Bodies activeBodies = mTempGraphicsBodies.Source as Bodies;
                activeBodies.ActiveBody();

                if (mToolCurves.Count == 0)
                {
                    ClearPreviewBodies();
                }
            }

            if (mRequest != null)
            {
                if (mToolCurves.Count > 0 || mToolPlane != null)
                {
                    FreewayStatusCode fStatus = mRequest.CreatePreviewToolBody(mTempGraphicsBodies);

                    if (fStatus.IsOK() == false)
                    {
                        status.AddStatusCode(fStatus);
                    }

                }
            }

            TransformAttribute transform = new Autodesk.Catalyst.Components.Display.Attributes.TransformAttribute(Matrix3d.Identity);
            // Every call that passes the first check attaches an identity transform to topNode.
            topNode.Attributes.Add(transform);
        }

        #region IContextPageDisplayer Members

        /// <summary>
        /// Plug-in name and resource string under which this command's context page is shown.
        /// </summary>
        public string PluginName
        {
            get { return "SurfaceCommandsPlugIn"; }
        }

        public string ContextPageName
        {
            get { return Properties.Resources.IDS_SURF_TRIM; }
        }

        #endregion

        /// <summary>
        /// Starts at eUnknown, the zero value, until a tool pick sets ePreviewImprint.
        /// </summary>
        SurfaceTrimCmdInteractor.ExecuteContext mExecuteContext;
        /// <summary>
        /// Shared by both stages and queried by the blank handlers for imprinted bodies and
        /// same-group faces; ResetToolData sets it back to null.
        /// </summary>
        FISurfTrimRequest mRequest;
        /// <summary>
        /// Component that owns the tool; set during tool processing and used to build the preview
        /// body set.
        /// </summary>
        FreewayComponent mActiveComponent;
        /// <summary>
        /// True only after a first stage succeeds; it gates the switch to the blank state and the
        /// pill's blank item.
        /// </summary>
        bool mbCanSelectBlanks = false;

        // self-selecting flag to find out reentrant call
        bool mbSelfSelecting = false;

        /// <summary>
        /// Set by GetAllPathsAndBodies and never cleared in this class, so the visible-body map is
        /// gathered once per interactor.
        /// </summary>
        bool mGotAllPaths = false;

        /// <summary>
        /// Tool inputs filled by ProcessToolSelection and ProcessChainSelectionData; mToolPath
        /// holds the occurrence path of whichever was set last.
        /// </summary>
        FreewayWorkPlane mToolPlane;
        TagIdType mToolFaceTagId;
        FreewayOccurrencePath mToolPath;
        TagIdType mToolSurfaceBodyId;
        ChainCollector mChainCollector;
        /// <summary>
        /// Whether the chosen chain is closed; passed along with the curves to the request.
        /// </summary>
        bool mIsClosedChain = false;

        /// <summary>
        /// Signature points mapped to body tags, filled in GenerateDataFor2ndCompute; each point
        /// can appear only once as a key.
        /// </summary>
        Dictionary<Autodesk.Catalyst.Components.Core.Math.Point3d, TagIdType> mSignatures = new Dictionary<Autodesk.Catalyst.Components.Core.Math.Point3d, TagIdType>();
        /// <summary>
        /// Visible body id to the first occurrence path found for it; used as the first-stage blank
        /// set.
        /// </summary>
        Dictionary<TagIdType, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath> mBodiesPaths = new Dictionary<TagIdType, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath>();
        /// <summary>
        /// Output curves of the chosen chain and the sketch normal sent with them; both are cleared
        /// by ResetProfileChainData.
        /// </summary>
        List<Autodesk.Catalyst.Components.Core.Math.Curve3d> mToolCurves = new List<Autodesk.Catalyst.Components.Core.Math.Curve3d>();
        Autodesk.Catalyst.Components.Core.Math.Vector3d mToolNormalDirection = new Autodesk.Catalyst.Components.Core.Math.Vector3d();
        /// <summary>
        /// Store the faces to blank with the corresponding occurrence path.
        /// </summary>
        Dictionary<TagIdType, PathedObject> mTargetFacesMap = new Dictionary<TagIdType, PathedObject>();
        /// <summary>
        /// Store the bodies to blank with the corresponding occurrence path.
        /// In cases of more than 1 blank bodies with the same coincident faces, 
        /// it is user's responsibility to select which one(s) to use. 
        /// Other bodies are ignored and user can process them separately.
        /// </summary>
        Dictionary<TagIdType, PathedObject> mTargetBodiesMap = new Dictionary<TagIdType, PathedObject>();
        /// <summary>
        /// All the edge adorners to use in cases of adding, removing, clear, undo.
        /// </summary>
        List<Adorner> mAdorners = new List<Adorner>();
        /// <summary>
        /// Only add edge unique id once to adorn.
        /// </summary>
        Dictionary<TagIdType, PathedObject> mEdgesPathMap = new Dictionary<TagIdType, PathedObject>();

    }

}
