/*
 * Pastes a face set from the clipboard onto a face the user picks, placing it with a triad drag.
 * The constructor calls Clone on the clipboard's face set cache and on each related feature,
 * refills each cloned feature's face ids from the clone, and stores the source plane. Two command
 * states drive the interaction. A selection event records the target plane, face, body and
 * component, then starts the triad on that plane. Each finished triad drag is folded into an
 * accumulated matrix. ExecuteRequest runs for preview and for commit: it may first create an empty
 * surface body, then sends one reused paste request whose transform maps the source plane frame
 * onto the target plane frame. Shift, Ctrl and cancel undo the request's last object state.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.Components.Inferencing;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.Browser;

namespace Autodesk.Catalyst.Freeway.PlugIns.ClipboardCommands
{
    /// <summary>
    /// Interactor for pasting a face set from the clipboard.
    /// </summary>
    internal class PasteFaceSetCommandInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
    {
        #region Member

        //Attributes for triad
        PathedObject mTriadPlacementObject;
        /// <summary>
        /// Holds the triad drags completed so far. It is reset to identity on each new pick, and
        /// ExecuteRequest multiplies the in-progress drag onto it.
        /// </summary>
        Matrix3d mTriadTransformation = Matrix3d.Identity;
        /// <summary>
        /// Component that owns the picked face's body. Both the body creation request and the paste
        /// request are issued into this component.
        /// </summary>
        FreewayComponent mActivateComponent = null;

        //Face set related.
        private Plane mTargetPlane = null;
        /// <summary>
        /// Plane read from the face set in the constructor. ExecuteRequest inverts the frame built
        /// from it, so the pasted geometry is expressed relative to this plane before it is moved
        /// onto the target.
        /// </summary>
        private Plane mSrcPlane = null;
        private FreewayFace mTargetFace = null;
        /// <summary>
        /// Body that receives the paste. When the source body is not solid, ExecuteRequest replaces
        /// it with a newly created empty body.
        /// </summary>
        private FreewayBody mTargetBody = null;
        /// <summary>
        /// Created lazily on the first ExecuteRequest and reused after that. It stays null until
        /// then, which makes CancelObjectState do nothing.
        /// </summary>
        private FIPasteFaceSetRequest mRequest = null;
        /// <summary>
        /// Read from the clipboard at construction. A value of false makes ExecuteRequest paste
        /// into a new surface body instead of the picked body.
        /// </summary>
        private bool mbIsFaceSetSourceSolid = false;
        /// <summary>
        /// Stays null when the clipboard holds no face set, and ValidateInputsForRequest then
        /// blocks every request.
        /// </summary>
        private FIFaceSetCache mFaceSet = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="application">Application object</param>
        /// <param name="document">Document object into which we will paste</param>
        /// <param name="command">Command that has launched us</param>
        public PasteFaceSetCommandInteractor(Application application, FreewayDocument document, Command command)
            : base(application, document, command)
        {
            //Mark that this command will always increment the preview count variable in the base command class.
            IncrementPreviewWithUndo = true;

            // Content that was cut is excluded from command repeat.
            FreewayClipboard clipboard = application.Clipboard as FreewayClipboard;
            if (clipboard.IsCut == true)
                IgnoreForRepeatCmd();

            //paste from clipboard.
            if( clipboard.HasContent(FreewayClipboard.ClipboardContentType.FaceSet ) )
            {
                // The first seed object is taken as the face set cache. Features are read from
                // this original, while face ids are looked up in the clone held in mFaceSet.
                FIFaceSetCache faceSet = clipboard.SeedObjects[0].Object as FIFaceSetCache;
                mFaceSet = faceSet.Clone(document);
                mbIsFaceSetSourceSolid = clipboard.IsFaceSetContentSourceBodySolid;
                
                //copy feature object as per feature id relationship.
                List<object> features = faceSet.GetRelativeFeatures();
                // A null or empty feature list leaves the clone's selected features as Clone
                // produced them.
                if( features != null && features.Count > 0 )
                {
                    List<object> newFeatures = new List<object>();
                    foreach (FreewayFeature feature in features)
                    {
                        FreewayFeature newFeature = feature.Clone();
                        // The parent id is copied back from the original feature because the clone
                        // may carry a new one.
                        newFeature.ParentId = feature.ParentId;//On cut operation, feature's parent id will changed to new value in clone.

                        //remove all no-use  for pattern features.
                        newFeature.Faces.Clear();
                        FreewayPatternFeature newPattern = newFeature as FreewayPatternFeature;
                        if (newPattern != null)
                        {
                            foreach (FreewayPatternOccurrence occurrence in newPattern.Occurrences)
                            {
                                if (occurrence.FaceSet != null)
                                {
                                    occurrence.FaceSet.Faces.Clear();
                                    // Each pattern occurrence's face set is rebuilt from the
                                    // clone's face ids for that feature and occurrence. A null
                                    // lookup leaves the occurrence's face set empty.
                                    List<TagIdType> faceIds = mFaceSet.GetOccurrenceFaceIds(newFeature.FeatureId, occurrence.OccurrenceId);
                                    if (faceIds != null)
                                        occurrence.FaceSet.Faces.AddRange(faceIds);
                                }
                            }
                        }

                        //update face id relationship...
                        List<TagIdType> faces = mFaceSet.GetFacesByFeatureId(newFeature.FeatureId, newFeature is FreewayPatternFeature);
                        // The lookup is told whether the feature is a pattern. A null result
                        // leaves the feature with no faces.
                        if (faces != null)
                        {
                            // add face id to new feature
                            newFeature.Faces.AddRange(faces);
                        }

                        newFeatures.Add(newFeature);
                    }

                    //reset all feature's info into cache.
                    mFaceSet.SetSelectedFeatures(newFeatures);
                }
                // The source plane is read after the features have been reset. ExecuteRequest uses
                // it to build the source frame.
                mSrcPlane = mFaceSet.GetSrcPlane();
            }
        }

        #endregion

        #region Accessors
        private FreewayClipboard Clipboard
        {
            get { return Application.Clipboard as FreewayClipboard; }
        }

        #endregion

        #region Private Method
        /// <summary>
        /// Linear search of the states by UniqueIdentifier that returns the first match, or null
        /// when none matches.
        /// </summary>
        private FreewayCommandState GetCommandState(string identifier)
        {
            foreach (FreewayCommandState freewayCommandState in mCommandStates)
            {
                if (freewayCommandState.UniqueIdentifier == identifier)
                {
                    return freewayCommandState;
                }
            }

            return null;
        }

        /// <summary>
        /// Clearing mTriadPlacementObject lets the selection handler start the triad again.
        /// Resetting the matrix drops drags made against the previous target.
        /// </summary>
        private void InitSelectData()
        {
            mTriadPlacementObject = null;
            mTriadTransformation = Matrix3d.Identity;
        }

        /// <summary>
        /// Any pending object state of the paste request is cancelled before the base class handles
        /// the key.
        /// </summary>
        protected override bool OnShiftKeyDown()
        {
            CancelObjectState();
            return base.OnShiftKeyDown();
        }

        protected override bool OnCtrlKeyDown()
        {
            CancelObjectState();
            return base.OnCtrlKeyDown();
        }

        /// <summary>
        /// Does nothing until ExecuteRequest has created mRequest.
        /// </summary>
        private void CancelObjectState()
        {
            if (mRequest != null)
            {
                // Cancel the last object state
                FreewayStatus status = new FreewayStatus();
                mRequest.CancelObjectState(ref status);
                status.IsOK();
            }
        }


        #endregion

        #region FreewayCmdInteractor methods

        /// <summary>
        /// Creates states for state machine and initializes them.
        /// </summary>
        protected override void CreateCommandStates()
        {
            //Transformation
            TransformationCommandState transformation = new TransformationCommandState(Application, this);
            // The same resource string is also returned as ContextPageName.
            transformation.ControlText = ClipboardCommandsRes.IDS_PASTE_TRIAD_TEXT;
            transformation.ControlRibbonGroupName = ClipboardCommandsRes.IDS_PASTE_TRIAD_TEXT;
            // The triad state does not depend on the selection. It gets its modifier data from
            // StartModifier after a face is picked.
            transformation.SelectionDependent = false;
            base.AddCommandState(transformation);

            //Seed
            SelectionCommandState selectionState = new SelectionCommandState(Application, this, "FaceSelSet", true);
            // Exactly one face may be picked as the paste target.
            selectionState.MultiSelection = false;
            selectionState.Prompt = ClipboardCommandsRes.IDS_PASTE_FACE_SET_PROMPT;
            selectionState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.Face);
            base.AddCommandState(selectionState);
        }

        /// <summary>
        /// routine to do whatever work necessary when the state events occur.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs eventArgs)
        {
            // Events from senders that are not FreewayCommandState are ignored. Transformation and
            // selection events are tested separately, so both checks run on every event.
            FreewayCommandState senderState = sender as FreewayCommandState;
            if (senderState != null)
            {
                if (eventArgs is TransformationCommandStateEventArgs)
                {
                    OnTransfromationEvent(senderState as TransformationCommandState, (TransformationCommandStateEventArgs)eventArgs);
                }
                if (eventArgs is SelectionCommandStateEventArgs)
                {
                    SelectionCommandStateEventArgs args = eventArgs as SelectionCommandStateEventArgs;
                    SelectionSet selectSet = args.mSelectionSet;
                    switch (args.mSelectionStateContext)
                    {
                        // Addition and Continue are handled alike. Every other selection context,
                        // such as a removal, changes nothing.
                        case SelectionCommandStateEventArgs.SelectionStateContext.Addition:
                        case SelectionCommandStateEventArgs.SelectionStateContext.Continue:
                            #region Selection state
                            if (selectSet is FreewaySelectionSet)
                            {
                                FreewaySelectionSet fSelSet = selectSet as FreewaySelectionSet;
                                // The last entry of the selection set is taken as the target.
                                if (fSelSet.Count > 0)
                                {
                                    InitSelectData();

                                    //Get the seed pathedObject
                                    PathedObject targetPath = fSelSet[fSelSet.Count - 1];

                                    // When no pick item was recorded for the target, one is
                                    // generated on the entity. If that also yields null, the
                                    // previous target plane is kept.
                                    Autodesk.Catalyst.Components.Display.Common.PickItem pickItem = fSelSet.GetPickItem(targetPath);
                                    if (pickItem == null)
                                        pickItem = FreewaySelectionSet.GenerateRandomPickItemOnEntity(targetPath);
                                    if (pickItem != null)
                                    {
                                        //we need to transform target plane to local coord.
                                        FreewayOccurrencePath oPath = new FreewayOccurrencePath(targetPath);
                                        // The world pick point and normal are mapped through the
                                        // inverse of the occurrence's net transformation. For an
                                        // occurrence translated by (10,0,0), a world pick at
                                        // (12,3,0) becomes the local point (2,3,0).
                                        mTargetPlane = new Plane(
                                            Transformation.getInverseOf(oPath.NetTransformation) * pickItem.PointWorld, 
                                            Transformation.getInverseOf(oPath.NetTransformation) * pickItem.NormalWorld);
                                    }

                                    //record the target to do paste.
                                    targetPath = selectSet[fSelSet.Count - 1];
                                    // Target face, body and component are updated only when the
                                    // target is a face. Otherwise the earlier values remain.
                                    if (targetPath.Object is FreewayFace)
                                    {
                                        mTargetFace = targetPath.Object as FreewayFace;
                                        mTargetBody = mTargetFace.Payload.Body as FreewayBody;
                                        mActivateComponent = mTargetBody.Owner as FreewayComponent;
                                    }

                                    //Start to start the transform modifier.
                                    if (mTargetPlane != null && mTriadPlacementObject == null)
                                        StartModifier();
                                }
                            }
                            #endregion
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Start the transform modifier and initializes it
        /// </summary>
        private void StartModifier()
        {
            // Reads the active document's selection set, not the one carried by the event.
            FreewaySelectionSet fSelSet = Application.ActiveDocument.SelectionSet as FreewaySelectionSet;

            //find out the seed face from current selection set.
            foreach (PathedObject pObject in fSelSet)
            {
                // Once any face is found, the last entry is used as the placement object,
                // whichever entry matched.
                if (pObject.Object is FreewayFace)
                {
                    mTriadPlacementObject = fSelSet[fSelSet.Count - 1];
                    break;
                }
            }

            // Without a face, no modifier data is set and no triad appears.
            if (mTriadPlacementObject == null)
                return;

            ModelSelection modelSelection = new ModelSelection(
            new DefaultSelectionContext(),
            mTriadPlacementObject,
            fSelSet.GetPickItem(mTriadPlacementObject));

            // Transformation::ModifierType.kTriad
            DataForTriadModifier modifierParams = new DataForTriadModifier(modelSelection);
            modifierParams.mEnableDimensions = true;
            modifierParams.mEnableInferencing = true;

            modifierParams.m_bAllowReorientation = true;
            // Translation along each axis may snap to vertices and to model construction points.
            modifierParams.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadAxisXId] = (InferenceType.kVertexInference | InferenceType.kModelConstructionPointInference);
            modifierParams.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadAxisYId] = (InferenceType.kVertexInference | InferenceType.kModelConstructionPointInference);
            modifierParams.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadAxisZId] = (InferenceType.kVertexInference | InferenceType.kModelConstructionPointInference);

            // Rotations use isotropic inference, though only translation components are made
            // selectable below.
            modifierParams.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadRotationXId] = InferenceType.kIsotropicInference;
            modifierParams.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadRotationYId] = InferenceType.kIsotropicInference;
            modifierParams.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadRotationZId] = InferenceType.kIsotropicInference;

            // Dragging in a plane infers in-plane and orthogonal alignments.
            modifierParams.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadPlaneXYId] = (InferenceType.kInPlaneInference | InferenceType.kOrthoginalInference);
            modifierParams.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadPlaneXZId] = (InferenceType.kInPlaneInference | InferenceType.kOrthoginalInference);
            modifierParams.mModifierComponentInferenceType[ModifierIdentification.FreewayTriadPlaneYZId] = (InferenceType.kInPlaneInference | InferenceType.kOrthoginalInference);

            //place the triad on the target plane.
            modifierParams.m_Origin = mTargetPlane.pointOnPlane;
            // The frame uses the plane normal as Z and the plane's U direction as X, with Y = Z ×
            // X. For example, normal (0,0,1) with U (1,0,0) gives Y = (0,1,0).
            modifierParams.m_zVect = mTargetPlane.normal;
            modifierParams.m_xVect = mTargetPlane.directionU;
            modifierParams.m_yVect = modifierParams.m_zVect.crossProduct(modifierParams.m_xVect);
            
            //We only hit translate modifiers here.....
            modifierParams.m_SelectableComponents = (FreewayTriadModifier.ModifierComponentType.TranslateAll & ~FreewayTriadModifier.ModifierComponentType.TranslateConstruction);
            // Every translation component except the construction one can be picked. Handing the
            // data to the transformation state is what shows the triad.
            GetTransformationCommandState().SetDataForModifier(modifierParams);
        }
        /// <summary>
        /// Get Transformation command state.
        /// </summary>
        /// <returns></returns>
        private TransformationCommandState GetTransformationCommandState()
        {
            // Returns the first transformation state. CreateCommandStates adds exactly one.
            foreach (FreewayCommandState freewayCommandState in mCommandStates)
            {
                if (freewayCommandState is TransformationCommandState)
                {
                    return freewayCommandState as TransformationCommandState;
                }
            }

            return null;
        }
        /// <summary>
        /// Get current selection state.
        /// </summary>
        /// <returns></returns>
        private SelectionCommandState GetFaceSelectionState()
        {
            // Returns the first selection state. CreateCommandStates adds exactly one.
            foreach (FreewayCommandState freewayCommandState in mCommandStates)
            {
                if (freewayCommandState is SelectionCommandState)
                {
                    return freewayCommandState as SelectionCommandState;
                }
            }

            return null;
        }
        /// <summary>
        /// Do transformation data when triad tranform modifier completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OnTransfromationEvent(TransformationCommandState sender, TransformationCommandStateEventArgs eventArgs)
        {
            if (sender != null && eventArgs != null)
            {
                switch (eventArgs.mModificationState)
                {
                    case TransformationCommandStateEventArgs.TransformationState.ModifierEnd:
                        // The finished drag is folded into the accumulated matrix before the state
                        // is re-initialised at its current location. ExecuteRequest multiplies the
                        // state's relative movement onto the accumulated matrix, so this order
                        // keeps each drag from being counted twice.
                        mTriadTransformation = GetTransformationCommandState().RelativeMovementTransformation * mTriadTransformation;
                        GetTransformationCommandState().ReInitStateToCurrentLocation();
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Request methods

        /// <summary>
        /// Do the request specific validation
        /// </summary>
        /// <param name="preview"></param>
        /// <returns></returns>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // A paste needs both a face set from the clipboard and a body taken from a picked
            // face.
            return (mFaceSet != null && mTargetBody != null);
        }

        /// <summary>
        /// Interactor specific request processing.
        /// </summary>
        /// <param name="preview"></param>
        /// <param name="status"></param>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            FreewayDocument doc = Application.ActiveDocument as FreewayDocument;
            FreewaySelectionSet sset = doc.SelectionSet as FreewaySelectionSet;

            // The first selected item decides whether a paste runs. If it is not a face, the
            // method only redraws.
            PathedObject pObject = sset[0];

            //face part select.
            if (pObject.Object is FreewayFace)
            {
                //should we create a body in object_paste_situation?
                if (mbIsFaceSetSourceSolid == false)
                {
                    // For a non-solid source, an empty body is made and added as a surface body
                    // under the preview flag. On failure the method returns before any paste. On
                    // success mTargetBody is switched to the new body.
                    FIBodyCreationRequest request = new FIBodyCreationRequest(doc, mActivateComponent, preview);
                    request.CreateSurface(true);
                    request.SetCreateFromEmpty(true);
                    TagIdType emptyBodyId = FIBodyUtility.MakeEmptyBody(doc.FINameTagDatabase);
                    request.AddBody(emptyBodyId);
                    doc.ProcessChangeRequest(request, ref status);
                    if (status.IsOK() == false)
                        return;
                    mTargetBody = mActivateComponent.GetBodyFromTag(emptyBodyId) as FreewayBody;
                }

                #region Create and Initialize request
                // Preview is set again and all parameters are reset on each call, so no input from
                // an earlier preview carries over.
                if( mRequest == null )
                    mRequest = new FIPasteFaceSetRequest(doc, mActivateComponent, false); //always constructing the request object once.
                mRequest.Preview = preview;
                mRequest.ResetAllParameters();

                // The destination body is set only when one is known. ValidateInputsForRequest has
                // already required it.
                if (mTargetBody != null)
                    mRequest.SetDstBody(mTargetBody.Tag, mTargetBody);
                mRequest.SetPasteData(mFaceSet);
                #endregion
                //Get paste matrix....... from source body 's coord to local coord of target body .
                Matrix3d transMatrix = GetTransformationCommandState().RelativeMovementTransformation * mTriadTransformation;

                Matrix3d tempLocalCoordMatrix = Matrix3d.Identity;
                // Read right to left, finalTransform takes geometry out of the source plane frame,
                // into the target plane frame, and then applies the triad movement. When the two
                // frames are equal, the middle terms cancel and only the triad movement is left.
                tempLocalCoordMatrix.setCoordinateSystem(mSrcPlane);

                Matrix3d targetLocalCoordMatrix = Matrix3d.Identity;
                targetLocalCoordMatrix.setCoordinateSystem(mTargetPlane);
                Matrix3d finalTransform = transMatrix * targetLocalCoordMatrix * Transformation.getInverseOf(tempLocalCoordMatrix);
                mRequest.SetTransform(finalTransform);
                // The move option is taken from the face set's IsCopy result.
                mRequest.SetMoveOption(mFaceSet.IsCopy());
                //Do the request...
                doc.ProcessChangeRequest(mRequest, ref status);

                // After a committed paste, the cached face set is cleared. A preview keeps it for
                // the next run.
                if (!preview)
                {
                    mFaceSet.Clear();
                }
            }
            // The document is redrawn after every call, including when no face was selected.
            Document.Draw();
        }

        protected override void OnCancel()
        {
            // Any pending object state of the paste request is cancelled before the base cancel
            // logic runs.
            CancelObjectState();
            base.OnCancel();
        }
        #endregion

        #region Context Invocation

        //Selection criteria before the Context menu item can be invoked    
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            // Context-menu invocation requires a face selection and passes the same true flag as
            // the selection state.
            List<SelectionStateInfo> stateList = new List<SelectionStateInfo>();

            SelectionCommandState.SelectionCmdStateFilter criteria = SelectionCommandState.SelectionCmdStateFilter.Face;
            stateList.Add(new SelectionStateInfo(criteria, true)); 
            return stateList;
        }

        #endregion
        #region IContextPageDisplayer

        public string PluginName
        {
            // Fixed plugin name reported to the context page host.
            get { return "FreewayClipboardCommandsPlugIn"; }
        }

        public string ContextPageName
        {
            // Shares its resource string with the triad control text.
            get { return ClipboardCommandsRes.IDS_PASTE_TRIAD_TEXT;  }
        }
        #endregion
    }
}
