/*
 * Lets the user pick a work plane, sketch, sketch-profile face or face, and shows a yellow outline
 * of a bounded preview plane there. It also puts a drag triad on the plane so the slice can be
 * moved. Three command states drive it: selection, transformation and a flip toggle, which are
 * looked up by their string ids. Each selection rebuilds mPreviewPlane and clears
 * mNewPreviewPlane. ExecuteRequest creates the section plane once; later drag events move it and
 * toggle events flip it. The drag and toggle handlers write to mSectionPlane, so they depend on
 * ExecuteRequest having run first.
 */
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model.Scene;
using Autodesk.Catalyst.Components.Model.Tasks;
using Autodesk.Catalyst.Components.Model.Scene.Styles;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Geometry;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Body.Objects;
using Lines = Autodesk.Catalyst.Components.Display.Geometry.Lines;
using Autodesk.Catalyst.Components.Body.Capture;
using Autodesk.Catalyst.Components.Body.Geometry;
using Autodesk.Catalyst.Components.Body.Constraint;
using Autodesk.Catalyst.Components.Inferencing;
using Autodesk.Catalyst.Components.Adorners;
using Autodesk.Catalyst.Components.Framework.Renderers;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Freeway.Components.FIViewLayoutRequests;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.UI.Controls.NavigationBar;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Components.Framework.Displayers;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.Slicer;
using Autodesk.Catalyst.Freeway.Components.Application;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Components.ACLink;
using Autodesk.Catalyst.PlugIns.ACSupport;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using FreewayResource = Autodesk.Catalyst.Freeway.Properties.FreewayResource;


namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    public class SliceGraphicsInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer, IDisplaysTemporaryGraphics
    {
        /// <summary>
        /// These ids are set as UniqueIdentifier in CreateCommandStates and passed to
        /// GetCommandState; if the two disagree, the "as" casts in the lookups yield null.
        /// </summary>
        private const string IDS_SECTION_SELECTION_STATE = "Selection";
        private const string IDS_SECTION_TRANSFORMATION_STATE = "Transformation";
        private const string IDS_SECTION_FLIPNORMAL_STATE = "FlipNormal";

        /// <summary>
        /// Holds the plane computed at selection time; every drag applies the transformation
        /// state's RelativeMovementTransformation to this plane, not to the last moved one.
        /// </summary>
        private BoundedPlane mPreviewPlane = null;
        /// <summary>
        /// Holds the moved plane. Null means no move since the last selection;
        /// CreateGraphicalRepresentation fills it with mPreviewPlane in that case.
        /// </summary>
        private BoundedPlane mNewPreviewPlane = null;
        /// <summary>
        /// Created once by CreateSectionPlane and then repositioned, re-aimed and flipped by the
        /// event handlers.
        /// </summary>
        private FreewaySectionPlane mSectionPlane = null;
        /// <summary>
        /// A copy of the last reported selection set; only element 0 drives the preview plane and
        /// the triad.
        /// </summary>
        private List<PathedObject> mSelection = new List<PathedObject>();

        public SliceGraphicsInteractor(Application application, FreewayDocument document, Command command)
            : base(application, document, command)
        {
        }

        /// <summary>
        /// Dispatches on the event-args type: selection, transformation or toggle. Any other kind
        /// of event is ignored.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            SelectionCommandStateEventArgs selectionCmdEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            if(selectionCmdEventArgs != null)
            {
                SelectionSet selections = selectionCmdEventArgs.mSelectionSet;
                SelectionCommandStateEventArgs.SelectionStateContext context = selectionCmdEventArgs.mSelectionStateContext;
                switch(context)
                {
                    case SelectionCommandStateEventArgs.SelectionStateContext.SelectionChanged:
                    case SelectionCommandStateEventArgs.SelectionStateContext.TerminatedWithSelection:
                        // Rebuilds the list from the event's set so that it matches the current
                        // selection exactly, without keeping earlier picks.
                        mSelection.Clear();
                        foreach(PathedObject selection in selections)
                        {
                            mSelection.Add(selection);
                        }
                        // Generate the preview plane for the given selection.
                        // New reponsibility of this GraphicsInteractor is to show
                        // the preview of the Slice to the user, so that the user
                        // can decide where exactly to place the Slice for this
                        // Selection.
                        mPreviewPlane = GeneratePreviewPlane(mSelection[0]);
                        // Drops any moved plane from an earlier pick, so the outline shows the new
                        // selection's plane.
                        mNewPreviewPlane = null;
                        // GeneratePreviewPlane returns null for unsupported object types. In that
                        // case no triad is started, though mSelection still holds the pick.
                        if(mPreviewPlane == null)
                            break;

                        // Selection context for a valid and/or supported selection
                        StartModifier(mSelection[0]);
                        break;
                    // Emptying the list makes ValidateInputsForRequest return false; the preview
                    // planes are left as they were.
                    case SelectionCommandStateEventArgs.SelectionStateContext.SelectionCleared:
                    case SelectionCommandStateEventArgs.SelectionStateContext.TerminatedWithoutSelection:
                        mSelection.Clear();
                        break;
                }
            }
            else
            {
                TransformationCommandStateEventArgs transformCmdEventArgs = cmdEventArgs as TransformationCommandStateEventArgs;
                if(transformCmdEventArgs != null)
                {
                    switch(transformCmdEventArgs.mModificationState)
                    {
                        // A live drag and an accepted drag are handled alike: each recomputes the
                        // moved plane and pushes its center and normal into the section plane.
                        case TransformationCommandStateEventArgs.TransformationState.ModifyingWithMouse:
                        case TransformationCommandStateEventArgs.TransformationState.ModificationAcceptedWithMouse:
                            TransformationCommandState transformCmdState = GetCommandState(IDS_SECTION_TRANSFORMATION_STATE) as TransformationCommandState;
                            Matrix3d transformationMatrix = transformCmdState.RelativeMovementTransformation;
                            // Example: a preview plane centered at (0,0,0) with a relative
                            // translation of (0,0,5) gives a moved plane centered at (0,0,5),
                            // which becomes the section plane's Position.
                            mNewPreviewPlane = mPreviewPlane.transformBy(transformationMatrix) as BoundedPlane;
                            mSectionPlane.Position = mNewPreviewPlane.Center;
                            mSectionPlane.Normal = GetSectionPlaneNormal(mNewPreviewPlane);

                            // Redraws the document so the outline and section reflect the new
                            // position during the drag.
                            Application.ActiveDocument.Draw();
                            break;
                    }
                }
                else
                {
                    ToggleOptionCommandStateEventArgs tglOptStateEventArgs = cmdEventArgs as ToggleOptionCommandStateEventArgs;
                    if(tglOptStateEventArgs != null)
                    {
                        HandleToggleStateEvents(tglOptStateEventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks and disables the flip toggle on exit, so the next run starts unflipped. The
        /// toggle stays unusable until CreateSectionPlane enables it again.
        /// </summary>
        public override void OnEnd(Autodesk.Catalyst.Components.Framework.Objects.Interactor.ReasonsForEnding reason)
        {
            GlyphableToggleOptionCommandState toggleNormalCmdState = GetCommandState(IDS_SECTION_FLIPNORMAL_STATE) as GlyphableToggleOptionCommandState;
            if(toggleNormalCmdState != null)
            {
                toggleNormalCmdState.Checked = false;
                toggleNormalCmdState.Enabled = false;
            }

            base.OnEnd(reason);
        }

        /// <summary>
        /// Registers the three states in this order: selection, transformation, then flip toggle.
        /// Each registered state can later be found by its UniqueIdentifier.
        /// </summary>
        protected override void CreateCommandStates()
        {
            // Selection Command State
            SelectionCommandState selectionCmdState = new SelectionCommandState(Application, this, IDS_SECTION_SELECTION_STATE, true);
            selectionCmdState.Prompt = Properties.ViewLayoutCommandsRes.IDS_SECTION_SELECTIONPROMPT;
            // The combined flags let the selection state accept default picks as well as inferred
            // algebraic entities and inferred work planes.
            selectionCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.eOnlyDefault | 
                                                         SelectionCommandState.SelectionCmdStateFilter.eInferredAlgEntity |
                                                         SelectionCommandState.SelectionCmdStateFilter.eInferredFreewayWorkPlane);
            // Disabling multiselect due to the issue of raising empty selection set evnts multiple times
            // (after each execution of command states).Please see the sketch command implementation for reference.
            selectionCmdState.MultiSelection = false;
            AddCommandState(selectionCmdState);

            // Transformation Command State
            TransformationCommandState transformCmdState = new TransformationCommandState(Application, this);
            // The transformation state gets no ribbon controls; it is driven only through the
            // triad set up in StartModifier.
            transformCmdState.mCreateRibbonUIRepresentation = false;
            transformCmdState.UniqueIdentifier = IDS_SECTION_TRANSFORMATION_STATE;
            AddCommandState(transformCmdState);

            // Section Flip Normal State
            GlyphableToggleOptionCommandState toggleNormalCmdState = new GlyphableToggleOptionCommandState(Application, this,
                                                                                                            FreewayResource.FlipDefault);
            toggleNormalCmdState.ControlText = Properties.ViewLayoutCommandsRes.IDS_SECTION_FLIP_DIRECTION;
            toggleNormalCmdState.ControlIcon = FreewayResource.flip_32;
            toggleNormalCmdState.ControlRibbonGroupName = Properties.ViewLayoutCommandsRes.IDS_SECTION_NORMAL_FLIP_DIRECTION;
            toggleNormalCmdState.UniqueIdentifier = IDS_SECTION_FLIPNORMAL_STATE;
            toggleNormalCmdState.Checked = false;
            toggleNormalCmdState.GlyphToolTipIdentifier = Names.GlyphNames.SectionNormalFlipDirection;
            toggleNormalCmdState.CreateGlyph();
            // The post-increment places this glyph at the current U slot and advances
            // mGlyphPlacementIndexU for any glyph placed after it.
            toggleNormalCmdState.SetGlyphPlacementIndex(mGlyphPlacementIndexU++, mGlyphPlacementIndexV,
                                                        mGlyphInitOffsetU, mGlyphInitOffsetV);
            // Starts disabled, because flipping needs a section plane; CreateSectionPlane enables
            // it.
            toggleNormalCmdState.Enabled = false;
            AddCommandState(toggleNormalCmdState);
        }

        /// <summary>
        /// Accepts the request whenever at least one object is selected; the preview flag is not
        /// consulted.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
           if(mSelection.Count > 0)
               return true;

            return false;
        }

        /// <summary>
        /// Creates the section plane only on the first request; later requests, preview or not, do
        /// nothing here and leave status unchanged.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if(mSectionPlane == null)
            {
                CreateSectionPlane();
            }
        }

        /// <summary>
        /// Rebuilds the outline under topNode on each call, taking the corners from the moved plane
        /// or, before any drag, from the original preview plane.
        /// </summary>
        public void CreateGraphicalRepresentation(Autodesk.Catalyst.Components.Display.Scene.Group topNode, ref FreewayStatus status)
        {
            // Draw the border of the Preview Plane
            if(mPreviewPlane == null)
                return;

            // As a side effect, the moved-plane field now shares the original plane until the
            // first drag replaces it.
            if(this.mNewPreviewPlane == null)
                this.mNewPreviewPlane = this.mPreviewPlane;

            Point3d p1 =  mNewPreviewPlane.point1;
            Point3d p2 =  mNewPreviewPlane.point2;
            Point3d p3 =  mNewPreviewPlane.point3;
            Point3d p4 =  mNewPreviewPlane.point4;
            // Passes the corners in order p1 to p4; CreateOutLine indexes them in that sequence.
            Lines sliceOutLine = CreateOutLine(topNode._StorageProvider, p1, p2, p3, p4);

            Node sliceOutLineNode = new Instance(sliceOutLine);
            topNode.AddNode(sliceOutLineNode);

            // In order to clear attributes of wireframe first
            topNode.Attributes.Clear();
            sliceOutLineNode.Attributes.Clear();

            // Lifetime
            topNode.Attributes.SetLongevity(LongevityAttribute.Durations.SingleInvalidate, 112);

            // Disabled
            topNode.Attributes.Add(new DisabledAttribute(169));

            // LineAppearance attributes:
            LineAppearance lineAppearance = new LineAppearance(topNode._StorageProvider);
            // Line weight is measured in screen space, and the outline is drawn in yellow.
            lineAppearance.Space = LineAppearance.WeightSpace.Screen;
            lineAppearance.Color = System.Drawing.Color.Yellow;
            LineAppearanceAttribute thinLinesAttribute = new LineAppearanceAttribute(lineAppearance);

            // Layering attributes should override these choices
            thinLinesAttribute.Priority = 255;
            sliceOutLineNode.Attributes.Add(thinLinesAttribute);

            // Off selection
            sliceOutLineNode.Attributes.SetSelectability(false, 112);

            sliceOutLineNode.Attributes.SetDepthLayer((byte)255, 112);

        }

        /// <summary>
        /// Finds the selection state by type rather than by id, returning the first match in
        /// mCommandStates or null if none is registered.
        /// </summary>
        private SelectionCommandState GetSelectionCommandState()
        {
            foreach(FreewayCommandState commandState in mCommandStates)
            {
                if(commandState is SelectionCommandState)
                    return commandState as SelectionCommandState;
            }

            return null;
        }

        /// <summary>
        /// Builds a white material with the capping-face texture, created in the given storage
        /// provider; CreateSectionPlane passes the document's provider.
        /// </summary>
        private StdMaterial CreateDefaultCapMaterial(IStorageProvider provider)
        {
            StdMaterial StdMatDefault = new StdMaterial(provider, System.Drawing.Color.White);
            StdMatDefault.DiffuseTexture = new Texture(provider, FreewayResource.CappingFaceTex);
            return StdMatDefault;
        }

        /// <summary>
        /// Puts the drag triad on the picked object: at the preview plane's center, its Z axis
        /// along the plane's normal, so dragging moves the slice through the model.
        /// </summary>
        private void StartModifier(PathedObject selection)
        {
            TransformationCommandState transformCmdState = GetCommandState(IDS_SECTION_TRANSFORMATION_STATE) as TransformationCommandState;
            Autodesk.Catalyst.Freeway.CommandFramework.Modifiers.DataForTriadModifier data = new Autodesk.Catalyst.Freeway.CommandFramework.Modifiers.DataForTriadModifier(
                new ModelSelection(new Autodesk.Catalyst.Components.Framework.Selections.DefaultSelectionContext(), selection, null));
            data.m_Origin = mPreviewPlane.Center;
            data.m_xVect = mPreviewPlane.directionU;
            data.m_yVect = mPreviewPlane.directionV;
            data.m_zVect = mPreviewPlane.normal;
            transformCmdState.ReInitStateToCurrentLocation();
            transformCmdState.SetDataForModifier(data);
        }

        /// <summary>
        /// Builds the section plane in the model's child component definition, at the original
        /// preview center, with a camera-oriented normal and the default cap material. It then
        /// gives the plane a default name and adds it to the section group. After that it enables
        /// the flip toggle, hides the other section planes and constructs the creation transaction.
        /// </summary>
        private void CreateSectionPlane()
        {
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            // Create the Section Plane object w/ appropriate properties.
            ComponentDefinition sliceCompDef = document.Sheet3D.Model.ComponentInstance.Child;
            FreewaySectionGroup secGroup = (sliceCompDef as FreewayComponent).FreewaySectionGroup;
            mSectionPlane = new FreewaySectionPlane(sliceCompDef, mPreviewPlane.Center, GetSectionPlaneNormal(mPreviewPlane), CreateDefaultCapMaterial(Document._StorageProvider));
            mSectionPlane.FreewayDisplayName = FreewaySectionPlaneUtility.GetDefaultPlaneName(secGroup, Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.Resources.IDS_SECTION_PLANE_NAME_TEXT);
            secGroup.Add(mSectionPlane);

            GlyphableToggleOptionCommandState glyphCmdState = GetCommandState(IDS_SECTION_FLIPNORMAL_STATE) as GlyphableToggleOptionCommandState;
            if(glyphCmdState != null && glyphCmdState.Enabled == false)
                glyphCmdState.Enabled = true;
            
            FreewaySectionPlaneUtility.SetOtherSectionsInvisibleExceptInput(mSectionPlane);

            FreewayTransactionForCreateSectionPlane transaction = new FreewayTransactionForCreateSectionPlane(Document as FreewayDocument, sliceCompDef.SectionPlanes, secGroup, mSectionPlane, false);
        }

        /// <summary>
        /// Packs the four corners as twelve floats (x, y, z per point, narrowed from double). The
        /// index list visits corners 0, 1, 2, 3 and ends on corner 0 again.
        /// </summary>
        private Lines CreateOutLine(IStorageProvider provider, Point3d p1, Point3d p2, Point3d p3, Point3d p4)
        {
            Lines l1 = new Lines(provider, LineFormat.Separate);
            l1.Positions = new float[] { (float)p1.x, (float)p1.y, (float)p1.z,
                                         (float)p2.x, (float)p2.y, (float)p2.z,
                                         (float)p3.x, (float)p3.y, (float)p3.z,
                                         (float)p4.x, (float)p4.y, (float)p4.z,};
            l1.PrimitiveCount = 4;
            l1.Indices = new int[] { 0, 1, 2, 3, 0 };
            return l1;
        }

        /// <summary>
        /// Returns a world-placed bounded plane for the picked object, or null when the object
        /// matches none of the four cases.
        /// </summary>
        private BoundedPlane GeneratePreviewPlane(PathedObject obj)
        {
            Matrix3d netMatrix = Matrix3d.Identity;
            BoundedPlane obpln = null;

            if(obj.Object is FreewayWorkPlane)
            {
                FreewayWorkPlane workPlane = obj.Object as FreewayWorkPlane;
                FreewayOccurrencePath Fpath = new FreewayOccurrencePath(obj);
                // Work planes and faces are moved from their local space by the occurrence path's
                // net transformation.
                netMatrix = Fpath.NetTransformation;
                // NOTE: This uses a HACK specific to User WorkPlane size, when only 
                // a planar extent should be used, in case the function changes.
                obpln = FIModelingUtil.GetResizedBoundedPlane(Document as FreewayDocument, workPlane);
                obpln = (BoundedPlane)obpln.transformBy(netMatrix);
            }
            else if(obj.Object is Sketch)
            {
                obpln = GetSkecthBoundedPlane(obj.Object as Sketch);
            }
            else if(obj.Object is FreewayFace)
            {
                FreewayFace face = obj.Object as FreewayFace;
                FreewayOccurrencePath Fpath = new FreewayOccurrencePath(obj);
                netMatrix = Fpath.NetTransformation;
                FreewayProviderInformationForFace inf = face.ProviderInformation as FreewayProviderInformationForFace;
                BoundedPlane plnBounded = FIBodyUtility.GetPlaneInfo(inf.mFaceID);
                // Face geometry comes from the face id in the provider information and is then
                // multiplied by the net transformation.
                obpln = netMatrix * plnBounded;
            }
            else if(IsEntitySketchProfile(obj.Object as Entity))
            {
                Sketch sketch = (obj.Object as Entity).Payload.Body.Owner as Sketch;
                obpln = GetSkecthBoundedPlane(sketch);
            }
            return obpln;
        }

        /// <summary>
        /// True only for a non-null Face whose payload body is a FreewayBody of sketch-profile
        /// type.
        /// </summary>
        bool IsEntitySketchProfile(Entity inEntity)
        {
            if(inEntity != null && inEntity is Face && inEntity.Payload != null
               && inEntity.Payload.Body != null && (inEntity.Payload.Body as FreewayBody).BodyType == FreewayBodyType.eBodyTypeSketchProfile)
                return true;
            return false;
        }

        private BoundedPlane GetSkecthBoundedPlane(Sketch activeSketch)
        {
            Matrix3d skIToOr = Matrix3d.Identity;
            Matrix3d netMatrix = Matrix3d.Identity;
            skIToOr = (this.Application.ActiveDocument as FreewayDocument).Sheet3D.Freeway3DCreationContext.ActiveOccurrencePath.NetTransformation;

            // Combines the active occurrence path's transformation with the sketch's own
            // transform.
            netMatrix = skIToOr * activeSketch.Transform;

            //Get extent along normal
            BoundBlock3d blk = activeSketch.GetOrthoBoundingBlock();
            Point3d minPoint = new Point3d();
            Point3d maxPoint = new Point3d();
            blk.getMinMaxPoints(ref minPoint, ref maxPoint);

            // Uses the bounding block's diagonal as the scale. Example: a block from (0,0,0) to
            // (3,4,0) gives a distance of 5.
            double distance = minPoint.distanceTo(maxPoint);

            Plane sketchFillPlane = new Plane();
            // Scales a default plane about the origin by that diagonal and then moves it with the
            // net matrix.
            sketchFillPlane = ((Plane)sketchFillPlane.scaleBy(distance, Point3d.kOrigin));

            sketchFillPlane = (Plane)sketchFillPlane.transformBy(netMatrix);

            Point3d sketchFillBoundedPlaneCenter = new Point3d();
            // The center is the block's min point mapped by the net matrix, so in the example
            // above it is the image of (0,0,0).
            sketchFillBoundedPlaneCenter = netMatrix * minPoint;

            return new BoundedPlane(sketchFillBoundedPlaneCenter, sketchFillPlane.directionU, sketchFillPlane.directionV);
        }

        /// <summary>
        /// Returns the argument's normal, negated when the view test finds it facing the camera.
        /// The test itself uses a plane built from mPreviewPlane's center and its normal with z
        /// negated, mapped by WorldToView and ViewToNormalizedDevice.
        /// </summary>
        private Vector3d GetSectionPlaneNormal(BoundedPlane previewPlane)
        {
            Vector3d vNormalDir = previewPlane.normal;
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            Autodesk.Catalyst.Components.Display.Common.View pDevView = document.ActiveModelSheet.Scene.View;
            Matrix3d matpDevView = pDevView.WorldToView;
            Matrix3d matNormal = pDevView.ViewToNormalizedDevice;
            Plane slicePlane = new Plane(mPreviewPlane.Center, new Vector3d(mPreviewPlane.normal.x, mPreviewPlane.normal.y, -mPreviewPlane.normal.z));
            Vector3d viewToNormal = matpDevView * matNormal * slicePlane.normal; // Determine if normal is pointing away from camera

            // Example: with a mapped z of 0.3 the normal is reversed; with -0.5 it is kept. Values
            // down to minus the point tolerance also cause a reversal.
            if(viewToNormal.z >= -Tol.defaultTol.equalPoint)
                vNormalDir = -vNormalDir;
            return vNormalDir;
        }

        private void HandleToggleStateEvents(ToggleOptionCommandStateEventArgs cmdEventArgs)
        {
            // NameFlip sets Flipped and NameDefault clears it. Other contexts only refresh the
            // controls. The section plane must already exist, which holds because the toggle is
            // enabled only in CreateSectionPlane.
            if(cmdEventArgs != null)
            {
                switch(cmdEventArgs.mContextArg)
                {
                    case ToggleOptionCommandStateEventArgs.ContextArgs.NameFlip:
                        mSectionPlane.Flipped = true;
                        break;
                    case ToggleOptionCommandStateEventArgs.ContextArgs.NameDefault:
                        mSectionPlane.Flipped = false;
                        break;
                }
            }
            
            UpdateContextPageControls();
        }

        /// <summary>
        /// Identifies the plug-in and the resource-named context page under which this interactor's
        /// controls are shown.
        /// </summary>
        public string PluginName { get { return "FreewayViewLayoutCommandPlugIn"; } }
        public string ContextPageName { get { return Properties.ViewLayoutCommandsRes.IDS_SECTION_CONTEXTPAGE_NAME; } }
    }
}
