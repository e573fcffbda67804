/*
 * Wires drawing-view editing on a 2D sheet into the selection and command framework.
 * FreewayResizeMoveViewCommand listens to selection events from the moment it is constructed.
 * Selecting a FreewayDrawingView attaches a ResizeMoveViewManipulator, which is kept in the static
 * ResizeMoveViewManipulator.mCurManipulator and reused when the same view is reselected.
 * FreewayViewPropertiesCommand creates FreewayViewPropertiesInteractor, which loads the
 * highlighted view into a ModifyDrawingViewRequest, previews ribbon edits, and commits them on
 * apply or drops them on cancel. FreewayRedefineNamedViewCommand replaces selected named views
 * through redefine requests, with no interactor.
 */
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
using Selection = Autodesk.Catalyst.Components.Framework.Selections.Selection;
using System;
using System.Collections.Generic;
using AUI = Autodesk.Catalyst.Components.Framework;
using AC = Autodesk.Catalyst.Components.Core;
using FRes = Autodesk.Catalyst.Freeway.Properties.FreewayResource;
using ViewLayoutCommandsRes = Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.Properties.ViewLayoutCommandsRes;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.Slicer;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;

namespace Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands
{
    /// <summary>
    /// Keeps a resize/move manipulator attached to whichever drawing view is selected. It does all
    /// its work through the three selection handlers hooked up in the constructor.
    /// </summary>
    public class FreewayResizeMoveViewCommand : FreewayCommand
    {
        public FreewayResizeMoveViewCommand(AUI.Objects.Application application)
            : base(application)
        {
            // Handlers are attached once here and stay for the command's lifetime. Each one first
            // checks Active, so it does nothing unless the document is in the expected interactor
            // state.
            SelectionEvents selectionEv = base.Application.EventManager.SelectionEvents;
            selectionEv.OnSelectionEventSelect += new SelectionEventContextHandler(selectionEvents_OnSelectionEventSelect);
            selectionEv.OnSelectionEventUnSelect += new SelectionEventContextHandler(selectionEvents_OnSelectionEventUnSelect);
            selectionEv.OnSelectionEventDragPermitted += new DragEventQueryContextHandler(selectionEvents_OnSelectionEventDragPermitted);
        }
        ~FreewayResizeMoveViewCommand()
        {
        }
        #region Public method

        /// <summary>
        /// Answers the framework's drag query. When Active holds, dragging is allowed, and
        /// SelectBeforeDrag may additionally ask that the pointed view be selected first. Otherwise
        /// the context is left untouched.
        /// </summary>
        protected void selectionEvents_OnSelectionEventDragPermitted(DragEventQueryContext context)
        {
            if (context != null && Active(context.Document))
            {
                context.IsPermitted = true;
                if (SelectBeforeDrag(context))
                    context.SelectBeforeDrag = true;
            }
        }
        protected void selectionEvents_OnSelectionEventSelect(SelectionEventContext context)
        {
            // Only reacts to a FreewayDrawingView selected in a FreewayDocument. Other objects or
            // documents fall through with no manipulator change.
            if (context != null && Active(context.Document)
                && context.Selection.PathedObject.Object is FreewayDrawingView
                && context.Document is FreewayDocument)
            {
                FreewayDocument document = context.Document as FreewayDocument;
                FreewayDrawingView view = context.Selection.PathedObject.Object as FreewayDrawingView;
                // For the same document and view as the stored manipulator, that instance is
                // re-added instead of a new one being built, so whatever it holds survives an
                // unselect/select cycle. The comparison uses the stored objects' Equals.
                if (ResizeMoveViewManipulator.mCurManipulator != null && ResizeMoveViewManipulator.mCurManipulator.Document.Equals(document)
                    && ResizeMoveViewManipulator.mCurManipulator.View.Equals(view))
                {
                    context.Document.Manipulators.AddManipulator(ResizeMoveViewManipulator.mCurManipulator);
                    return;
                }
                // A different view or document gets a fresh manipulator, which replaces the shared
                // one. The previous instance is not removed here; removal happens only in the
                // unselect handler.
                ResizeMoveViewManipulator manipulator = new ResizeMoveViewManipulator(document, view);
                ResizeMoveViewManipulator.mCurManipulator = manipulator;
                context.Document.Manipulators.AddManipulator(manipulator);
            }
        }
        // Unselect
        protected void selectionEvents_OnSelectionEventUnSelect(SelectionEventContext context)
        {
            if (context != null && Active(context.Document)
                && context.Selection.PathedObject.Object is FreewayDrawingView
                && context.Document is FreewayDocument)
            {
                FreewayDocument document = context.Document as FreewayDocument;
                FreewayDrawingView view = context.Selection.PathedObject.Object as FreewayDrawingView;
                // Removes the manipulator only when the unselected view is the one it was built
                // for. mCurManipulator itself is kept, which lets the select handler reuse it if
                // the same view is picked again.
                if (ResizeMoveViewManipulator.mCurManipulator != null && ResizeMoveViewManipulator.mCurManipulator.Document.Equals(document)
                    && ResizeMoveViewManipulator.mCurManipulator.View.Equals(view))
                {
                    context.Document.Manipulators.RemoveManipulator(ResizeMoveViewManipulator.mCurManipulator);
                    return;
                }
            }
        }
        /// <summary>
        /// Returns true as soon as one pointed selection is a FreewayDrawingView that is not
        /// already in the document's SelectionSet. For example, pressing on an unselected view
        /// gives true, so the drag handler sets SelectBeforeDrag. Pressing on an already selected
        /// view, or on something that is not a drawing view, gives false. A null context, a null
        /// document or empty Selections also give false.
        /// </summary>
        public bool SelectBeforeDrag(DragEventQueryContext context)
        {
            if (context != null)
            {
                Document document = context.Document;
                if (document != null)
                {
                    foreach (Selection selection in context.Selections)
                    {
                        // if no selection, select the pointed view before dragging
                        if (!document.SelectionSet.Contains(selection.PathedObject)
                            && selection.PathedObject.Object is FreewayDrawingView)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region Private method

        private bool Active(Document document)
        {
            // The handlers act only when the document has exactly two interactors. Any other
            // count, or a null document, returns false.
            if (document != null && document.Interactors.Count == 2)
            {
                return true;
            }
            return false;
        }

        #endregion
        #region Commad overriden method
        /// <inheritdoc/>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.ResizeMoveViewCommand; }
        }
        protected override void SetCommandType()
        {
            mCommandType = CommandType.CommandInteractor;
        }
        public override bool IsInterrupting()
        {
            return false;
        }
        #endregion
    }

    /// <summary>
    /// A Freeway command to edit the properties of a drawing view.
    /// </summary>
    public class FreewayViewPropertiesCommand : FreewayCommand
    {
        public FreewayViewPropertiesCommand(AUI.Objects.Application application)
            : base(application)
        {
        }
        ~FreewayViewPropertiesCommand()
        {
        }

        protected override FreewayCmdInteractor CreateCommandInteractor()
        {
            // The active document is cast with as, so an active document of another type reaches
            // the interactor as null.
            return new FreewayViewPropertiesInteractor(this.Application, this.Application.ActiveDocument as FreewayDocument, this);
        }

        /// <summary>
        /// Double-click handler: on a drawing sheet with a highlighted view, runs the view
        /// properties command, whose context page then shows the view's properties.
        /// </summary>
        public static void ShowContextPage(MouseEventContext context)
        {
            // Each step uses a null-safe cast. A null context, a non-Freeway document, a non-2D
            // active sheet or a sheet without a 2D model all end quietly.
            FreewayDocument document = context == null ? null : context.Document as FreewayDocument;
            FreewaySheet2D sheet = document == null ? null : document.ActiveModelSheet as FreewaySheet2D;
            if (sheet == null || sheet.FreewayModel2D == null)
                return;
            // Only whether some view is highlighted matters here. The command runs once for the
            // first one found, and the interactor picks the highlighted view again itself in
            // OnBegin.
            foreach (FreewayDrawingView view in sheet.FreewayModel2D.Layout.Views)
            {
                if (view.Hightlight)
                {
                    document.Application.CommandManager.Commands[Names.Commands.ViewPropertiesCommand].Execute();
                    return;
                }
            }
        }
        protected override void SetCommandType()
        {
            mCommandType = CommandType.CommandInteractor;
        }
        public override string UniqueIdentifier
        {
            get { return Names.Commands.ViewPropertiesCommand; }
        }
    }

    /// <summary>
    /// Edits the highlighted drawing view's scale, named view and visual style through ribbon
    /// command states. Changes are collected in a ModifyDrawingViewRequest and previewed
    /// immediately. The document changes only in OnApply, and OnCancel discards the pending
    /// transaction.
    /// </summary>
    public class FreewayViewPropertiesInteractor : FreewayCmdInteractor, IContextPageDisplayer
    {
        #region data

        /// <summary>
        /// Created in OnBegin for the highlighted view. It stays null when no view is highlighted,
        /// which OnApply and OnCancel check for.
        /// </summary>
        ModifyDrawingViewRequest mModifyDrawingViewRequest = null;
        /// <summary>
        /// Scale read from the request at begin. It is used both as the control's start value and
        /// to choose its step size.
        /// </summary>
        private double mOriginalScale = 0.0;
        /// <summary>
        /// Range pushed to the scale control in SetInitialValues: 1.0e-20 up to 1.0e10.
        /// </summary>
        private double mUpperValueLimit;
        private double mLowerValueLimit;
        /// <summary>
        /// True while OnBegin fills the controls, so CommandStateEventSink ignores any change
        /// events raised meanwhile.
        /// </summary>
        private bool mBeginning = false;
        #endregion

        public FreewayViewPropertiesInteractor(AUI.Objects.Application application, FreewayDocument document, Command command)
            : base(application, document, command)
        {
        }

        #region CommandStateEventSink

        /// <summary>
        /// Pushes the request's current values into the three controls. It must run after the
        /// request exists and after CreateCommandStates, since each control is found by searching
        /// mCommandStates.
        /// </summary>
        private void SetInitialValues()
        {
            mOriginalScale = mModifyDrawingViewRequest.GetScale();
            mLowerValueLimit = 1.0e-20;
            mUpperValueLimit = 1.0e10;
            ViewScaleValueState viewScaleValueCommandState = GetViewScaleValueCommandState();
            if (viewScaleValueCommandState != null)
            {
                viewScaleValueCommandState.SetLowerValueLimit(mLowerValueLimit);
                viewScaleValueCommandState.SetUpperValueLimit(mUpperValueLimit);
                // Both the step and the start value come from the original scale. For example, a
                // view at scale 0.5 starts the control at 0.5.
                viewScaleValueCommandState.SetProperDelta(mOriginalScale);
                viewScaleValueCommandState.SetInitialValue(mOriginalScale);
            }

            // named view
            GalleryCommandState namedViewGalleryCommandState = GetNamedViewGalleryCommandState();
            if (namedViewGalleryCommandState != null)
            {
                FreewayDocument document = Document as FreewayDocument;
                List<GalleryItemData> galleryItemDataList = new List<GalleryItemData>();
                // Each gallery item carries the FreewayNamedView itself as its tag, and
                // CommandStateEventSink casts that tag back when the user picks an item.
                foreach (var item in document.NamedViews)
                {
                    galleryItemDataList.Add(new GalleryItemData(item.NamedViewName, item.Thumbnail, item));
                }
                namedViewGalleryCommandState.ResetGalleryItems(galleryItemDataList);
            }

            // Set selected item
            namedViewGalleryCommandState.SetSelectedItemByText(mModifyDrawingViewRequest.GetNamedView()?.NamedViewName);
            // view mode
            GalleryCommandState viewModeGalleryCommandState = GetViewModeGalleryCommandState();
            // Matches one of the VisualStyle tags added in CreateCommandStates.
            viewModeGalleryCommandState.SetSelectedItemByTag(mModifyDrawingViewRequest.GetViewMode());
        }

        /// <summary>
        /// Called for each control change. It applies the changed value to the request, sets the
        /// galleries' selected items again, then runs a preview so the sheet shows the edit before
        /// it is applied.
        /// </summary>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs)
        {
            if (mBeginning)
            {
                return;
            }
            GetViewScaleValueCommandState();
            if (sender is ViewScaleValueState) // view scale
            {
                ViewScaleValueState viewScaleValueChangeState = sender as ViewScaleValueState;
                // The control's value is passed through as it stands; the range limits were set on
                // the control in SetInitialValues.
                mModifyDrawingViewRequest.SetScale(viewScaleValueChangeState.Value);
            }
            else if (sender is GalleryCommandState) // named view or view style
            {
                GalleryCommandState galleryCommandState = sender as GalleryCommandState;
                // Galleries are told apart by the UniqueIdentifier strings assigned in
                // CreateCommandStates, so both places must use the same text.
                if ("NamedView" == galleryCommandState.UniqueIdentifier) // named view
                {
                    GalleryCommandEventArgs galleryCommandEventArgs = cmdEventArgs as GalleryCommandEventArgs;
                    if (galleryCommandEventArgs != null)
                    {
                        // Items whose tag is not a FreewayNamedView are ignored rather than
                        // clearing the named view.
                        FreewayNamedView namedView = galleryCommandEventArgs.mSelectedGalleryItem.Tag as FreewayNamedView;
                        if (namedView != null)
                        {
                            mModifyDrawingViewRequest.SetNamedView(namedView);
                        }
                    }
                }
                else if ("ViewStyle" == galleryCommandState.UniqueIdentifier) // view style
                {
                    GalleryCommandEventArgs galleryCommandEventArgs = cmdEventArgs as GalleryCommandEventArgs;
                    if (galleryCommandEventArgs != null)
                    {
                        // Direct cast, because view style tags are the VisualStyle values given to
                        // AddGalleryItem in CreateCommandStates.
                        VisualStyle visualStyle = (VisualStyle)galleryCommandEventArgs.mSelectedGalleryItem.Tag;
                        mModifyDrawingViewRequest.SetViewMode(visualStyle);
                    }
                }
            }
            GalleryCommandState namedViewGalleryCommandState = GetNamedViewGalleryCommandState();
            GalleryCommandState viewModeGalleryCommandState = GetViewModeGalleryCommandState();
            // The current selections are read and then set back. An empty text or a null tag means
            // nothing is selected, and that gallery is left alone.
            string namedViewItemText = "";
            object viewModeTag = null;
            if (namedViewGalleryCommandState.SelectedGalleryItem != null)
                namedViewItemText = namedViewGalleryCommandState.SelectedGalleryItem.Text;
            if (viewModeGalleryCommandState.SelectedGalleryItem != null)
                viewModeTag = viewModeGalleryCommandState.SelectedGalleryItem.Tag;

            if (namedViewItemText.Length > 0)
                namedViewGalleryCommandState.SetSelectedItemByText(namedViewItemText);
            if (viewModeTag != null)
                viewModeGalleryCommandState.SetSelectedItemByTag(viewModeTag);
            // Preview only; committing is left to OnApply.
            mModifyDrawingViewRequest.ExecuteForPreview();
        }

        /// <summary>
        /// The scale control is found by type, and the two galleries below by type plus identifier.
        /// Each returns the first match or null.
        /// </summary>
        private ViewScaleValueState GetViewScaleValueCommandState()
        {
            foreach (var item in mCommandStates)
            {
                if (item is ViewScaleValueState)
                    return item as ViewScaleValueState;
            }
            return null;
        }
        private GalleryCommandState GetNamedViewGalleryCommandState()
        {
            foreach (var item in mCommandStates)
            {
                if (item is GalleryCommandState && item.UniqueIdentifier == "NamedView")
                    return item as GalleryCommandState;
            }
            return null;
        }
        private GalleryCommandState GetViewModeGalleryCommandState()
        {
            foreach (var item in mCommandStates)
            {
                if (item is GalleryCommandState && item.UniqueIdentifier == "ViewStyle")
                    return item as GalleryCommandState;
            }
            return null;
        }
        #endregion


        #region command state

        /// <summary>
        /// Builds the three ribbon controls. Their identifiers are what the lookup helpers and
        /// CommandStateEventSink search for.
        /// </summary>
        protected override void CreateCommandStates()
        {
            // view scale
            ViewScaleValueState viewScaleCommandState = new ViewScaleValueState(base.Application, this);
            viewScaleCommandState.UniqueIdentifier = "ViewScale";
            viewScaleCommandState.ControlText = ViewLayoutCommandsRes.IDS_VIEW_SCALE_CONTROL_TEXT;
            viewScaleCommandState.ControlRibbonGroupName = ViewLayoutCommandsRes.IDS_VIEW_SCALE_CONTROL_TEXT;
            base.AddCommandState(viewScaleCommandState);

            // named view
            GalleryCommandState namedViewCommandState = new GalleryCommandState(base.Application, this);
            namedViewCommandState.UniqueIdentifier = "NamedView";
            namedViewCommandState.ControlRibbonGroupName = ViewLayoutCommandsRes.IDS_VIEW_NAMED_VIEW_GROUP_NAME;
            namedViewCommandState.Width = 280;
            base.AddCommandState(namedViewCommandState);

            // view style
            GalleryCommandState viewModeCommandState = new GalleryCommandState(base.Application, this);
            viewModeCommandState.UniqueIdentifier = "ViewStyle";
            viewModeCommandState.ControlRibbonGroupName = ViewLayoutCommandsRes.IDS_VIEW_NAMED_VIEWSTYLE_GROUP_NAME;
            viewModeCommandState.Width = 280;
            // Each gallery item holds display text, an icon and a VisualStyle tag. The tag is what
            // SetSelectedItemByTag matches and what the sink reads back.
            viewModeCommandState.AddGalleryItem(ViewLayoutCommandsRes.IDS_VIEW_GALLERY_ITEM_REALISTIC,
                                                FRes.IconRealistic32,
                                                VisualStyle.eRealistic);
            viewModeCommandState.AddGalleryItem(ViewLayoutCommandsRes.IDS_VIEW_GALLERY_ITEM_CONCEPTUAL,
                                                FRes.IconConceptual32,
                                                VisualStyle.eConceptual);
            viewModeCommandState.AddGalleryItem(ViewLayoutCommandsRes.IDS_VIEW_GALLERY_ITEM_WIREFRAME,
                                                FRes.Icon3DWireFrame32,
                                                VisualStyle.eWireframe);
            viewModeCommandState.AddGalleryItem(ViewLayoutCommandsRes.IDS_VIEW_GALLERY_ITEM_3DHIDDEN,
                                                FRes.Icon3DHidden32,
                                                VisualStyle.eHidden);
            base.AddCommandState(viewModeCommandState);
        }

        #endregion

        #region Execute

        /// <summary>
        /// Validation always passes and ExecuteRequest does nothing, because the edit goes through
        /// mModifyDrawingViewRequest in the preview and apply paths instead.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            return true;
        }
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
        {
        }
        #endregion

        #region OnBegin & OnApply & OnCancel
        public override void OnBegin()
        {
            // Set first so that events raised during base.OnBegin and SetInitialValues are
            // ignored. On each early return (no Freeway document, no 2D sheet, no highlighted
            // view) it stays true, so the sink keeps ignoring changes and never reaches a null
            // request.
            mBeginning = true;

            base.OnBegin();

            FreewayDocument document = Document as FreewayDocument;
            if (document == null)
            {
                return;
            }
            FreewaySheet2D freewaySheet2D = document.ActiveModelSheet as FreewaySheet2D;
            if (freewaySheet2D == null)
            {
                return;
            }

            // Only the first highlighted view is edited. BackupViews runs before any preview can
            // change it.
            foreach (FreewayDrawingView view in freewaySheet2D.FreewayModel2D.Layout.Views)
            {
                if (view.Hightlight) // Apply for highlighted drawing view
                {
                    mModifyDrawingViewRequest = new ModifyDrawingViewRequest(Document as FreewayDocument);
                    mModifyDrawingViewRequest.SetLayout(view.Layout);
                    mModifyDrawingViewRequest.SetView(view);
                    mModifyDrawingViewRequest.BackupViews();
                    break;
                }
            }

            if (mModifyDrawingViewRequest == null)
            {
                return;
            }
            SetInitialValues();

            mBeginning = false;
        }

        /// <summary>
        /// Clears the sheet's editing flag and discards the request's transaction; nothing is sent
        /// to the document.
        /// </summary>
        protected override void OnCancel()
        {
            ClearEditingFlag();
            if (mModifyDrawingViewRequest != null)
            {
                mModifyDrawingViewRequest.ClearTransaction();
            }
        }

        protected override void OnApply()
        {
            base.OnApply();
            ClearEditingFlag();
            // Commits only when the request reports a real change, so opening and closing the page
            // without edits leaves the document untouched. The status filled by
            // ProcessChangeRequest is not inspected.
            if (mModifyDrawingViewRequest != null && mModifyDrawingViewRequest.IsReallyChanged())
            {
                FreewayDocument document = Document as FreewayDocument;
                if (document != null)
                {
                    FreewayStatus result = new FreewayStatus();
                    document.ProcessChangeRequest(mModifyDrawingViewRequest, ref result);
                }
            }
        }

        private void ClearEditingFlag()
        {
            // Uses the application's active document rather than this interactor's Document, and
            // it only clears the flag when the active sheet is a FreewaySheet2D.
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            FreewaySheet2D sheet2D = document.ActiveModelSheet as FreewaySheet2D;
            if (sheet2D != null)
                sheet2D.IsEditing = false;
        }

        #endregion
        #region IContextPageDisplayer Members

        /// <summary>
        /// PluginName and ContextPageName identify this interactor's context page through
        /// IContextPageDisplayer.
        /// </summary>
        public string PluginName
        {
            get
            {
                return "FreewayViewLayoutCommandPlugIn";
            }
        }

        public string ContextPageName
        {
            get
            {
                // Get the context page name for this command.
                return Autodesk.Catalyst.Freeway.UI.ViewLayoutCommands.Properties.ViewLayoutCommandsRes.IDS_VIEWPROPERTIES_CONTEXTPAGE_NAME;
            }
        }
        #endregion
    }

    /// <summary>
    /// A Freeway command to Redefine a targeted named view.
    /// </summary>
    public class FreewayRedefineNamedViewCommand : FreewayCommand
    {
        public FreewayRedefineNamedViewCommand(AUI.Objects.Application application)
            : base(application)
        {
            // With this set to false, the command does its work in ExecuteCommand rather than
            // through an interactor.
            IsInteractorBased = false;
        }
        ~FreewayRedefineNamedViewCommand()
        {
        }

        ///Execute the command
        protected override void ExecuteCommand(ref FreewayStatus status)
        {
            // Each selected FreewayNamedView is redefined, but only while the active sheet is a
            // ModelSheet3D; other selected objects are skipped.
            FreewayDocument document = Application.ActiveDocument as FreewayDocument;
            FreewayComponent component = document.RootComponent;
            SelectionSet selectionSet = document.SelectionSet;
            if (selectionSet.Count > 0)
            {
                object o;
                foreach (AC.Utility.PathedObject pathedObject in selectionSet)
                {
                    o = pathedObject.Object;
                    FreewayNamedView namedView = o as FreewayNamedView;
                    if (namedView != null)
                    {
                        Autodesk.Catalyst.Components.Model.Objects.ModelSheet3D sheet = document.ActiveModelSheet as Autodesk.Catalyst.Components.Model.Objects.ModelSheet3D;
                        if (sheet != null)
                        {
                            // The replacement keeps the old name. It copies the old view's
                            // settings only for standard named view names; other names start from
                            // a new object built with the cBack camera.
                            FreewayNamedView newNamedView = new FreewayNamedView(document, NamedViewCamera.cBack, namedView.NamedViewName, false);
                            if (namedView.IsStandardNamedViewName())
                            {
                                newNamedView.CopyFrom(namedView);
                            }
                            // Annotation planes and visible dimensions are emptied, then the list
                            // returned by GetAnnotationPlanes on the new view is added back.
                            newNamedView.AnnotationPlaneList.Clear();
                            newNamedView.VisibleDimensions.Clear();
                            List<FreewayAnnotationPlane> plans = newNamedView.GetAnnotationPlanes();
                            foreach (FreewayAnnotationPlane plane in plans)
                            {
                                newNamedView.AddAnnotationPlane(plane);
                            }
                            // The request gets both the new and the old named view, and each
                            // request writes into the same status.
                            document.ProcessChangeRequest(
                                new FIRedefineNamedViewRequest(document, component, newNamedView, namedView, false), ref status);
                        }
                    }
                }
                // The selection is cleared and the document redrawn once, after all selected views
                // are processed.
                document.SelectionSet.Clear();
                document.Draw();
            }

            // With an empty selection no request runs, so the outcome rests on the status value
            // passed in.
            if (status.IsOK())
            {
                this.EndCommand();
            }
            else
            {
                this.AbortCommand();
            }
        }

        #region Public method
        /// <inheritdoc/>
        public override string UniqueIdentifier
        {
            get { return Names.Commands.RedefineNamedViewCommand; }
        }
        protected override void SetCommandType()
        {
            mCommandType = CommandType.Command;
        }
        /// <summary>
        /// Disabled while the 3D creation context has an active sketch; otherwise the base rule
        /// decides.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (Application.ActiveDocument != null)
                {
                    FreewayDocument document = Application.ActiveDocument as FreewayDocument;
                    if (document != null)
                    {
                        if (document.Sheet3D != null && document.Sheet3D.Freeway3DCreationContext != null
                            && document.Sheet3D.Freeway3DCreationContext.ActiveSketch != null)
                        { // in modeling state, view can't be redefined
                            return false;
                        }
                    }
                }
                return base.Enabled;
            }
        }
        #endregion
    }
}
