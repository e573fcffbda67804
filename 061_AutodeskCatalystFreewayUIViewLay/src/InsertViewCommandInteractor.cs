/*
 * Drives an interactive placement of a drawing view on the active 2D sheet, working through one
 * AddDrawingViewRequest. OnBegin creates a temporary view through the request, marks the active
 * sheet as editing and fills the HUD command states (position, scale, named view, view style) with
 * starting values. Each later change in a state reaches CommandStateEventSink, which copies the
 * new value into the request and re-runs its preview. Cancel discards the temporary view and Apply
 * submits the request to the document; both clear the editing flag on the sheet remembered at
 * begin.
 */
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Math.LinearAlgebra;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Names;
using Autodesk.Catalyst.Components.Display.VectorDraw;
using Autodesk.Catalyst.Components.Display.VectorDraw.OpenGL;
using Autodesk.Catalyst.Components.Display.VectorDraw.OpenGL.Utility;

using Autodesk.Catalyst.Freeway.Components.Slicer.EventArgs;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FDocumentManager;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework.Requests;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Permutations;
using Autodesk.Catalyst.Freeway.Utilities;
using Autodesk.Catalyst.Freeway.Components.Display;
using Autodesk.Catalyst.Freeway.Components.FIViewLayoutRequests;
using Autodesk.Catalyst.Freeway.Components.FIRequests;

using Autodesk.Catalyst.Components.Interfaces.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Model.Visualization;

using Autodesk.Catalyst.Freeway.Components.FModeling;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.CommandFramework.DUIP;
using Autodesk.Catalyst.Freeway.CommandFramework.Modifiers;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Autodesk.Catalyst.PlugIns.Freeway.Data;
using Autodesk.Catalyst.Components.Inferencing;
using Autodesk.Catalyst.Freeway.CommandFramework.AdvancedUI;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// InsertViewCommandInteractor for FreewayInsertViewCommand.
    /// </summary>
    internal class InsertViewCommandInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer
    {
        /// <summary>
        /// Diad modifier data built in SetInitialValues and handed to the position state; it holds
        /// the drag axes, origin and offsets the position control starts from.
        /// </summary>
        DataForDiadModifier mDiadData;
        /// <summary>
        /// Holds the pending view's position, scale, named view and visual style; created anew in
        /// each OnBegin and shared by the preview, cancel and apply paths.
        /// </summary>
        AddDrawingViewRequest mAddDrawingViewRequest;
        /// <summary>
        /// True while OnBegin sets up the states, so CommandStateEventSink ignores events raised
        /// during that setup and the request is not previewed with half-set values.
        /// </summary>
        private bool mBeginning = true;
        /// <summary>
        /// The sheet flagged as editing in OnBegin, kept so the flag is cleared on that same sheet
        /// even if the active sheet changes before cancel or apply.
        /// </summary>
        private FreewaySheet2D mEditingSheet;

        /// <summary>
        /// Constructor of the InsertViewCommandInteractor class.
        /// </summary>
        public InsertViewCommandInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
        }

        protected override void OnPostCommandStatesActivation()
        {
        }

        protected override bool ValidateInputsForRequest(bool preview)
        {
            return true;
        }

        public override bool IsTransient()
        {
            return true;
        }

        protected override void CreateCommandStates()
        {
            {
                Transformation2DCommandState state = new Transformation2DCommandState(Application, this);
                state.UniqueIdentifier = "Position";

                state.ControlText = ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_POSITION_CONTROL_TEXT;
                state.ControlRibbonGroupName = ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_POSITION_CONTROL_TEXT;

                AddCommandState(state);
            }

            {
                ViewScaleValueState state = new ViewScaleValueState(Application, this);
                state.UniqueIdentifier = "Scale";

                state.ControlText = ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_SCALE_CONTROL_TEXT;
                state.ControlRibbonGroupName = ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_SCALE_CONTROL_TEXT;

                AddCommandState(state);
            }

            {
                GalleryCommandState state = new GalleryCommandState(Application, this);
                // The "NamedView" identifier is what GetNamedViewGalleryCommandState and
                // CommandStateEventSink compare against to tell this gallery from the view-style
                // one; its items are filled in SetInitialValues from the document's named views.
                state.UniqueIdentifier = "NamedView";

                state.ControlRibbonGroupName = ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_NAMED_VIEW_GROUP_NAME;
                state.Width = 280;

                AddCommandState(state);
            }

            {
                GalleryCommandState state = new GalleryCommandState(Application, this);
                state.UniqueIdentifier = "ViewStyle";

                state.ControlRibbonGroupName = ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_NAMED_VIEWSTYLE_GROUP_NAME;
                state.Width = 280;

                // Each item's tag is a VisualStyle value, which CommandStateEventSink unboxes back
                // from the selected item, so every tag in this gallery must be a VisualStyle.
                state.AddGalleryItem(ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_GALLERY_ITEM_REALISTIC,
                    Freeway.Properties.FreewayResource.IconRealistic32, VisualStyle.Realistic);
                state.AddGalleryItem(ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_GALLERY_ITEM_CONCEPTUAL,
                    Freeway.Properties.FreewayResource.IconConceptual32, VisualStyle.Conceptual);
                state.AddGalleryItem(ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_GALLERY_ITEM_WIREFRAME,
                    Freeway.Properties.FreewayResource.Icon3DWireFrame32, VisualStyle.Wireframe);
                state.AddGalleryItem(ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEW_GALLERY_ITEM_3DHIDDEN,
                    Freeway.Properties.FreewayResource.Icon3DHidden32, VisualStyle.Hidden);

                AddCommandState(state);
            }
        }

        public override void OnBegin()
        {
            mBeginning = true;
            base.OnBegin();
            // A fresh request per begin, so values from an earlier run do not carry over.
            mAddDrawingViewRequest = new AddDrawingViewRequest(Document as FreewayDocument);

            FreewayDocument doc = Document as FreewayDocument;
            // The temporary view starts at a fixed sheet point, showing the document's named view
            // called "Top" in the realistic style; SetInitialValues then reads position and scale
            // back from the request.
            mAddDrawingViewRequest.CreateTempView(new Point2f(89.7f, 67.95f), doc.NamedViews.GetNamedViewByName("Top"), VisualStyle.Realistic);

            FreewaySheet2D pFreewaySheet2D = doc.ActiveSheet as FreewaySheet2D;
            // The sheet properties command in this project reports itself disabled while the
            // active model sheet has this flag set.
            pFreewaySheet2D.IsEditing = true;
            mEditingSheet = pFreewaySheet2D;

            SetInitialValues();
            // Only from here on do state events update and preview the request.
            mBeginning = false;
            ReadyForApply(true);
        }

        /// <summary>
        /// Returns the first state of the given type in mCommandStates, or null when none was
        /// added; CreateCommandStates adds one of each, so the position and scale lookups need no
        /// identifier check.
        /// </summary>
        private Transformation2DCommandState GetTransformationCommandState()
        {
            foreach (FreewayCommandState state in mCommandStates)
                if (state is Transformation2DCommandState)
                    return state as Transformation2DCommandState;

            return null;
        }
        private ViewScaleValueState GetViewScaleValueCommandState()
        {
            foreach (FreewayCommandState state in mCommandStates)
                if (state is ViewScaleValueState)
                    return state as ViewScaleValueState;

            return null;
        }
        /// <summary>
        /// Two GalleryCommandStates exist, so this lookup also matches the identifier to skip the
        /// view-style gallery.
        /// </summary>
        private GalleryCommandState GetNamedViewGalleryCommandState()
        {
            foreach (FreewayCommandState state in mCommandStates)
                if (state is GalleryCommandState && state.UniqueIdentifier == "NamedView")
                    return state as GalleryCommandState;

            return null;
        }
        /// <summary>
        /// Sets the starting values of the position, scale and named-view states from the request
        /// and the document; OnBegin calls it while mBeginning is true.
        /// </summary>
        private void SetInitialValues()
        {
            {
                mDiadData = new DataForDiadModifier(null);

                mDiadData.mEnableDimensions = true;
                mDiadData.mEnableInferencing = true;
                mDiadData.mModifierComponentInferenceType[ModifierIdentification.FreewayDiadAxisXId] = InferenceType.Edge;
                mDiadData.mModifierComponentInferenceType[ModifierIdentification.FreewayDiadAxisYId] = InferenceType.Edge;
                mDiadData.mModifierComponentInferenceType[ModifierIdentification.FreewayDiadPlaneXYId] = InferenceType.Point;

                mDiadData.m_xVect = Vector3d.kAxisX;
                mDiadData.m_yVect = Vector3d.kAxisY;
                mDiadData.m_Origin = Point3d.kOrigin;

                // The request's current position becomes the modifier offset, so the position
                // control starts where CreateTempView placed the view.
                Point2f offsets = mAddDrawingViewRequest.GetPosition();
                mDiadData.m_xOffset = offsets.x;
                mDiadData.m_yOffset = offsets.y;

                // Relies on CreateCommandStates having added a Transformation2DCommandState; the
                // lookup returns null otherwise.
                GetTransformationCommandState().SetDataForModifier(mDiadData);
            }

            ViewScaleValueState myViewScaleState = GetViewScaleValueCommandState();
            if (null != myViewScaleState)
            {
                double redressingValue;
                redressingValue = mAddDrawingViewRequest.GetScale();
                // The scale is bounded to 1e-20 through 1e10, and both the delta and the start
                // value come from the request's current scale, e.g. a scale of 0.5 makes the
                // control start at 0.5.
                myViewScaleState.SetLowerValueLimit(1e-20);
                myViewScaleState.SetUpperValueLimit(10000000000.0);
                myViewScaleState.SetProperDelta(redressingValue);
                myViewScaleState.SetInitialValue(redressingValue);
            }

            {

                GalleryCommandState myNamedViewState = GetNamedViewGalleryCommandState();
                if (null != myNamedViewState)
                {
                    FreewayDocument doc = this.Document as FreewayDocument;
                    List<GalleryItemData> NamedViewGalleryItemData = new List<GalleryItemData>();
                    // One gallery item per named view, tagged with the view object itself so
                    // CommandStateEventSink can pass the selection straight to the request without
                    // a name lookup.
                    foreach (FreewayNamedView view in doc.NamedViews)
                    {
                        NamedViewGalleryItemData.Add(new GalleryItemData(view.NamedViewName, view.Thumbnail, view));
                    }

                    myNamedViewState.ResetGalleryItems(NamedViewGalleryItemData);
                }
            }

        }

        /// <summary>
        /// Left empty: previews run from CommandStateEventSink and the request is submitted in
        /// OnApply.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
        {
        }

        /// <summary>
        /// Routes each state change into the request by the sender's type, then previews; events
        /// from a state matching no branch still re-run the preview with unchanged values.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            if (mBeginning)
                return;

            if (sender is Transformation2DCommandState)
            {
                Transformation2DCommandState TransCmdState = sender as Transformation2DCommandState;
                // The dragged distances, held as doubles, are narrowed to float to form the new
                // sheet position.
                mAddDrawingViewRequest.SetPosition(new Point2f((float)(TransCmdState.DraggedDistance_X), (float)(TransCmdState.DraggedDistance_Y)));
            }
            else if (sender is ViewScaleValueState)
            {
                ViewScaleValueState ScaleCmdState = sender as ViewScaleValueState;
                mAddDrawingViewRequest.SetScale(ScaleCmdState.Value);
            }
            else if (sender is GalleryCommandState)
            {
                GalleryCommandState GalleryCmdState = sender as GalleryCommandState;
                if ("NamedView" == GalleryCmdState.UniqueIdentifier)
                {
                    GalleryCommandEventArgs myNamedViewGalleryCmdState = cmdEventArgs as GalleryCommandEventArgs;
                    if (null != myNamedViewGalleryCmdState)
                    {
                        // A tag that is not a FreewayNamedView leaves the request's named view
                        // unchanged, though the preview below still runs.
                        FreewayNamedView namedview = myNamedViewGalleryCmdState.mSelectedGalleryItem.Tag as FreewayNamedView;
                        if (null != namedview)
                        {
                            mAddDrawingViewRequest.SetNamedView(namedview);
                        }
                    }
                }
                else if ("ViewStyle" == GalleryCmdState.UniqueIdentifier)
                {
                    GalleryCommandEventArgs myNamedViewGalleryCmdState = cmdEventArgs as GalleryCommandEventArgs;
                    if (null != myNamedViewGalleryCmdState)
                    {
                        VisualStyle viewMode = (VisualStyle)myNamedViewGalleryCmdState.mSelectedGalleryItem.Tag;
                        mAddDrawingViewRequest.SetViewMode(viewMode);                        
                        Document.DefaultWindow.Draw();
                    }
                }
            }
            mAddDrawingViewRequest.ExecuteForPreview();
        }

        /// <summary>
        /// This clears the flag on the same sheet that OnBegin marked through doc.ActiveSheet.
        /// </summary>
        void ClearEditingFlag()
        {
            FreewaySheet2D pFreewaySheet2D = mEditingSheet;
            if (null != pFreewaySheet2D)
                pFreewaySheet2D.IsEditing = false;
        }

        public string PluginName
        {
            get { return "FreewayViewLayoutCommandPlugIn"; }
        }

        public string ContextPageName
        {
            get { return ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_INSERTVIEW_CONTEXTPAGE_NAME; }
        }

        /// <summary>
        /// Cancel drops the temporary view created in OnBegin without submitting the request, then
        /// clears the sheet's editing flag.
        /// </summary>
        protected override void OnCancel()
        {
            mAddDrawingViewRequest.DiscardTempView();
            ClearEditingFlag();
        }

        /// <summary>
        /// Apply clears the editing flag before submitting the request, so the flag is reset even
        /// when the document is not a FreewayDocument.
        /// </summary>
        protected override void OnApply()
        {
            base.OnApply();
            ClearEditingFlag();

            if (null != mAddDrawingViewRequest)
            {
                FreewayDocument doc = Document as FreewayDocument;
                if (doc != null)
                {
                    FreewayStatus stat = new FreewayStatus();
                    doc.ProcessChangeRequest(mAddDrawingViewRequest, ref stat);
                }
            }
        }
    }
}
