/*
 * Inserts a component from a file and lets the user move it to a picked point. On activation, if
 * no instance is held yet, it finds a target node, gets a file from the execute context or a
 * dialog, and imports it (DWG and 123D files are opened invisibly first). It then records the new
 * instance, its occurrence path and its parent's net transform. During preview it moves the
 * instance's graphics under this interactor and translates them to the positioning state's point.
 * On accept, a move request built from that point is applied and the graphics go back to the
 * parent. Cancel and end clear the preview and close the invisible document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Core.Exceptions;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Adorners;

using Autodesk.Catalyst.Freeway.UI.ApplicationCommands;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.UI.Controls.Dialog;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities;

using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Attribute = Autodesk.Catalyst.Components.Display.Attributes.Attribute;

namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands
{
    /// <summary>
    /// Move Insert Component interactor.
    /// </summary>
    class MoveInsertComponentInteractor : FreewayHUDCmdInteractor, IDisplaysTemporaryGraphics
    {
        #region Variables and Properties
        /// <summary>
        /// Client id used to tag the transform attribute this interactor puts on preview group
        /// nodes, so that later lookups find and remove only that transform and leave the node's
        /// other transforms alone.
        /// </summary>
        private const byte PreviewClientId = 32;
        /// <summary>
        /// Instances being placed. An element is added only after an import, and import runs only
        /// while the list is empty, so the list holds at most the one imported instance; empty
        /// means nothing was imported.
        /// </summary>
        private List<ComponentInstance> mActiveInstances = new List<ComponentInstance>();
        /// <summary>
        /// Occurrence paths that run parallel to mActiveInstances. Entry 0, popped by one level, is
        /// the parent occurrence whose display node the preview detaches graphics from and
        /// reattaches them to.
        /// </summary>
        private List<FreewayOccurrencePath> mActiveOccPaths = new List<FreewayOccurrencePath>();
        /// <summary>
        /// Net transformation of the imported instance's parent occurrence, set after a recorded
        /// import. Its inverse maps the picked point into the parent's coordinate frame, both for
        /// preview and for the final move.
        /// </summary>
        private Matrix3d mMatrixTillParent = new Matrix3d(true);
        /// <summary>
        /// Built on the first non-preview execution and reused afterwards; its matrix, occurrence
        /// paths and preview flag are set again on every call.
        /// </summary>
        FIMoveComponentInstanceRequest mMoveComponentInstanceRequest;
        /// <summary>
        /// True while the instances' graphics hang under this interactor instead of under their
        /// parent. It stops CreateGraphicalRepresentation from detaching twice and tells
        /// PutCISceneNodeBackToBase whether there is anything to reattach.
        /// </summary>
        private bool mbDetachedPastedCompGraphicsForPreview;
        /// <summary>
        /// Options of the last import. For DWG and 123D files they are replaced by
        /// FusionTranslatorImportOptions that wrap the invisibly opened document, which OnEnd
        /// recognises and closes.
        /// </summary>
        private TranslatorImportOptions mImportOptions;
        /// <summary>
        /// Set when the dialog is dismissed or loading fails. The next ExecuteRequest checks it and
        /// cancels the command.
        /// </summary>
        private bool mCancelCommand;
        #endregion

        #region Constructor
        /// <summary>
        /// Constrctor.
        /// </summary>
        /// <param name="app">Application object</param>
        /// <param name="doc">Document object</param>
        /// <param name="cmd">Command</param>
        public MoveInsertComponentInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
            this.IncrementPreviewWithUndo = true;
            this.TemporaryGraphicsReusePreviewNode = true;
            this.CommandSelectionChangeMode = FreewayCmdInteractor.SelectionChangeAllowMode.SelectByMainEditable;
        }
        #endregion

        #region Public static functions

        /// <summary>
        /// Gets the Selection info list for invocation of this command from
        /// Mainframe context menu button
        /// </summary>
        /// <returns>Command selection info list</returns>
        public static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            List<SelectionStateInfo> selectionInfo = new List<SelectionStateInfo>();


            SelectionCommandState.SelectionCmdStateFilter transFilter =
                SelectionCommandState.SelectionCmdStateFilter.Component;

            SelectionCommandState.SelectionCmdStateBodyTypeFilter bodyTypeFilter =
                SelectionCommandState.SelectionCmdStateBodyTypeFilter.OnlyBaseComponentBody;

            // One criterion: a component selection limited to the base component body.
            selectionInfo.Add(new SelectionStateInfo(transFilter, bodyTypeFilter, true));

            return selectionInfo;
        }

        #endregion

        #region Interactor overrides
        /// <summary>
        /// Creates command states.
        /// </summary>
        protected override void CreateCommandStates()
        {
            // The positioning state is the only state. It supplies mCurrentPt for preview and
            // execution, and it raises the Accept event handled in CommandStateEventSink.
            PositioningCommandState positioningCmdState = new PositioningCommandState(this.Application, (FreewayCmdInteractor)this);
            this.AddCommandState(positioningCmdState);
        }

        /// <summary>
        /// Linear scan of mCommandStates that returns null when no positioning state exists.
        /// Callers use the result directly, so they depend on CreateCommandStates having added it.
        /// </summary>
        private PositioningCommandState GetPositioningCmdState()
        {
            foreach (FreewayCommandState cmdState in mCommandStates)
            {
                if (cmdState is PositioningCommandState)
                    return cmdState as PositioningCommandState;
            }

            return null;
        }

        protected override void OnPostCommandStatesActivation()
        {
            // Removing the handler before adding it keeps a single subscription even if activation
            // runs more than once. While subscribed, the handler refuses every preselection; OnEnd
            // removes it.
            this.Application.EventManager.SelectionEvents.OnSelectionEventPreSelectPermitted -= new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventPreSelectPermitted);
            this.Application.EventManager.SelectionEvents.OnSelectionEventPreSelectPermitted += new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventPreSelectPermitted);
            mCancelCommand = false;
            string strFile = string.Empty;
            bool bHasFile = false;
            PathedObject targetNode = null;
            // Import happens only while no instance is held, so a repeated activation after a
            // successful import skips the dialog and goes straight to the base activation.
            if (mActiveInstances.Count == 0)
            {
                // When ExecuteContext is set, it is read as an array holding the target node at
                // index 0 and a file path at index 1. A non-empty path means the dialog is not
                // shown.
                object[] args = this.Command.ExecuteContext as object[];
                FreewayDocument importTargetDoc = this.Document as FreewayDocument;
                // The target node comes from the context arguments first, then from the first
                // selected object, then from the path remembered from the previous insert. The
                // first two sources also overwrite that remembered path.
                if (args != null)
                {
                    targetNode = args[0] as PathedObject;
                    strFile = args[1] as string;
                    bHasFile = !string.IsNullOrEmpty(strFile);
                    importTargetDoc.PreviousSelctdInsertComponentPath = targetNode;
                }
                else if (this.Document.SelectionSet.Count > 0)
                {
                    targetNode = this.Document.SelectionSet[0];
                    importTargetDoc.PreviousSelctdInsertComponentPath = targetNode;
                }
                else
                {
                    targetNode = importTargetDoc.PreviousSelctdInsertComponentPath;
                }

                FreewayInsertFileDialog openDialog = new FreewayInsertFileDialog(this.Application);
                openDialog.DefaultTranslator = Autodesk.Catalyst.Components.Interfaces.Names.Translators.RealDWG.UniqueIdentifier;
                openDialog.Title = Autodesk.Catalyst.Freeway.UI.ApplicationCommands.Properties.Resources.IDS_INSERT_COMPONENT;

                // With a preset file, ShowDialog is never called, so the translators are
                // initialised and the file name is set here for the dialog's TranslatorOptions and
                // Translator to read.
                if (bHasFile)
                {
                    openDialog.InitializeTranslators();
                    openDialog.FileName = strFile;
                }
                TranslatorImportResults importResult = null;
                
                // The test short-circuits, so when a file was passed in, the dialog is not
                // displayed at all.
                if (bHasFile || DialogResult.OK == openDialog.ShowDialog())
                {
                    mImportOptions = openDialog.TranslatorOptions;
                    Translator openDialogTranslator = openDialog.Translator;
                    // A file accepted by IsPrtFile uses the translator from GetTranslatorForPrt
                    // instead of the one chosen in the dialog.
                    if (mImportOptions != null && openDialog.IsPrtFile(mImportOptions.FileName))
                    {
                        openDialogTranslator = openDialog.GetTranslatorForPrt();
                    }
                    // Missing options or a missing translator show a load-failure error glyph and
                    // return early. mCancelCommand then makes the next ExecuteRequest cancel the
                    // command.
                    if (mImportOptions == null || openDialogTranslator == null)
                    {
                        mCancelCommand = true;
                        FreewayStatusCode status = new FreewayErrorCode(Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.ERR_FILE_LOAD_FAIL);
                        FreewayStatus freewayStatus = new FreewayStatus();
                        freewayStatus.AddStatusCode(status);
                        (this.Document as FreewayDocument).ShowErrorGlyph(freewayStatus);
                        return;
                    }
                    openDialog.TranslatorOptions.TargetComponentNode = targetNode;

                    // DWG and 123D files are first opened invisibly, then imported from the opened document
                    if (openDialog.TranslatorOptions.FileName.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase) ||
                        openDialog.TranslatorOptions.FileName.EndsWith(".123D", StringComparison.OrdinalIgnoreCase))
                    {
                        Translator translator = this.Application.Translators.GetTranslatorForFilename(openDialog.TranslatorOptions.FileName);
                        TranslatorOpenOptions openOptions = new TranslatorOpenOptions();
                        openOptions.OpenVisibly = false; // do invisible loading
                        openOptions.FileName = openDialog.TranslatorOptions.FileName;
                        // Process with wait cursor
                        Cursor previousCursor = Document.MDIChild.Cursor;
                        AnimatedCursor.SetCursor(Document);
                        TranslatorOpenResults results = translator.Open(openOptions);
                        Document.MDIChild.Cursor = previousCursor;
                        // A failed open cancels the command without showing an error glyph.
                        if (!results.Succeeded)
                        {
                            mCancelCommand = true;
                            return;
                        }

                        mImportOptions = new FusionTranslatorImportOptions(results.Documents[0] as FreewayDocument, mImportOptions);
                    }

                    openDialog.TranslatorOptions.TargetComponentNode = targetNode;
                    this.Application.StatusBarText = String.Format(Autodesk.Catalyst.Freeway.UI.ApplicationCommands.Properties.Resources.Opening, openDialog.TranslatorOptions.FileName);
                    // Import uses mImportOptions. For DWG and 123D files that is the wrapping
                    // option set, not openDialog.TranslatorOptions.
                    importResult = openDialogTranslator.Import(mImportOptions);
                    // With no imported instance, the method returns before the base activation. It
                    // leaves mCancelCommand false, ExecuteContext unchanged and the status bar
                    // showing the opening message.
                    if (importResult.ComponentInstance == null)
                    {
                        // Not valid component
                        return;
                    }
                    this.Application.StatusBarText = ApplicationCommands.Properties.Resources.Ready;
                    this.Application.ApplicationEvents.FireEnvironmentChange(new ApplicationEventContext(this.Application, this, EventContextTiming.After));
                    // Add to MRU list
                    if (importResult.Succeeded)
                    {
                        this.Application.ApplicationMenu.MostRecentlyUsed.AddMRUEntry(openDialog.TranslatorOptions.FileName);
                        this.Application.ApplicationMenu.FreshMRUListRequired = true;
                    }
                }
                else
                {
                    mCancelCommand = true;
                }
                    
                // Clearing the context means a later execution of this command does not see the
                // same target and file again.
                this.Command.ExecuteContext = null;
                (this.Application.ActiveDocument as FreewayDocument).Draw();

                // The instance is recorded only when the options carry a target node. Without one,
                // mActiveInstances stays empty, and both preview and ExecuteRequest return early.
                if (openDialog.TranslatorOptions != null && openDialog.TranslatorOptions.TargetComponentNode != null)
                {
                    this.Application.CommandManager.Commands[Autodesk.Catalyst.Components.Interfaces.Names.Commands.CommandZoomFit].Execute();
                    // Builds the path from the target node to the imported instance and wraps it
                    // in an occurrence path. A copy popped by one level is the parent, and its net
                    // transformation is kept for converting picked points.
                    PathedObject newPath = new PathedObject(openDialog.TranslatorOptions.TargetComponentNode);
                    newPath.Push(importResult.ComponentInstance as ComponentInstance);
                    ComponentInstance importedCompInst = newPath.Object as ComponentInstance;
                    mActiveInstances.Add(importedCompInst);
                    FreewayOccurrencePath occPath = new FreewayOccurrencePath(newPath,true);
                    mActiveOccPaths.Add(occPath);
                    FreewayOccurrencePath importCompOccPath = new FreewayOccurrencePath(occPath);
                    importCompOccPath.Pop();
                    mMatrixTillParent = importCompOccPath.NetTransformation;
                }
            }

            base.OnPostCommandStatesActivation();
        }

        /// <summary>
        /// Refuses every preselection, so no other object can be preselected while the component is
        /// being placed.
        /// </summary>
        private void SelectionEvents_OnSelectionEventPreSelectPermitted(SelectionEventQueryContext context)
        {
            context.IsPermitted = false;
        }

        /// <summary>
        /// Side to do when command ends.
        /// </summary>
        public override void OnEnd(Interactor.ReasonsForEnding reason)
        {
            base.OnEnd(reason);

            // Clear selection & highlight sets
            this.Application.ActiveDocument.SelectionSet.Clear();
            this.Application.ActiveDocument.HighlightSet.Clear();
            this.Application.EventManager.SelectionEvents.OnSelectionEventPreSelectPermitted -= new SelectionEventQueryContextHandler(SelectionEvents_OnSelectionEventPreSelectPermitted);
            ClearAllPreviewAdorners();

            // Only the wrapped DWG or 123D options need this cleanup. The invisible source
            // document is closed without returning to an external application. The target
            // document's database, history stream and tagging manager are then made active again,
            // and the options are cleared. Other option types are left in place.
            if (mImportOptions != null)
            {
                if (mImportOptions is FusionTranslatorImportOptions)
                {
                    FreewayDocument importedDocument = (mImportOptions as FusionTranslatorImportOptions).DocumentToImport;
                    if (importedDocument != null && !importedDocument.Visible)
                    {
                        importedDocument.IsNeedReturnToExtAppWhenClose = false;
                        importedDocument.Close();
                    }

                    FreewayDocument freewayDoc = mImportOptions.Target as FreewayDocument;
                    freewayDoc.ExternalDatabaseInfo.SetActiveDatabase();
                    freewayDoc.ExternalDatabaseInfo.SetDefaultHistoryStream();
                    FITagUtil.ActivateTaggingManagerDocument(freewayDoc.Cookie);

                    mImportOptions = null;
                }
            }
        }

        /// <summary>
        /// Puts back the preview image graphics node to it's original cloned owner.
        /// </summary>
        private void PutCISceneNodeBackToBase()
        {
            // Reverses the detach done in CreateGraphicalRepresentation. It strips the
            // PreviewClientId transform from each instance's graphics group, then attaches each
            // instance again under the parent's referenced-instance display node.
            if (mbDetachedPastedCompGraphicsForPreview)
            {
                foreach (ComponentInstance previewCompInstance in mActiveInstances)
                {
                    // The code casts GraphicsCache to Group and uses the result without a null
                    // check.
                    Group compInstGroupNode = previewCompInstance.GraphicsCache as Group;
                    TransformAttribute transAtt = compInstGroupNode.Attributes.GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Transform,
                                                                        PreviewClientId) as TransformAttribute;
                    if (transAtt != null)
                    {
                        compInstGroupNode.Attributes.Remove(transAtt);
                    }
                }

                // Entry 0 popped once is the parent occurrence. Its child's referenced-instance
                // collection is the same display node the graphics were detached from.
                FreewayOccurrencePath occpath = new FreewayOccurrencePath(mActiveOccPaths[0],true);
                occpath.Pop();
                ComponentInstances directedGraphRef = occpath.LeafComponentInstance.Child.ReferencedComponentInstances;

                // Single attachment
                foreach (ComponentInstance previewCompInstance in mActiveInstances)
                {
                    TypedPathedObject<IDisplayNode, IDisplayNode> parentPathObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(directedGraphRef as IDisplayNode);
                    TypedPathedObject<IDisplayNode, IDisplayNode> childPathObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(previewCompInstance as IDisplayNode);

                    DisplayNodeGraphicsFactoryAttachRequest request = new DisplayNodeGraphicsFactoryAttachRequest(
                        parentPathObject, childPathObject);
                    parentPathObject.Object.GraphicsFactory.Attach(request);
                }

                // Clearing the flag lets a later preview detach again, and makes a second call
                // here do nothing.
                mbDetachedPastedCompGraphicsForPreview = false;
            }
        }

        /// <summary>
        /// Called when command is cancelled.
        /// </summary>
        protected override void OnCancel()
        {
            // Clear selection & highlight sets
            this.Application.ActiveDocument.SelectionSet.Clear();
            this.Application.ActiveDocument.HighlightSet.Clear();

            // Adorners are removed and the graphics are put back under the parent before the base
            // cancel runs.
            ClearAllPreviewAdorners();
            PutCISceneNodeBackToBase();
            base.OnCancel();
        }

        /// <summary>
        /// Dispatch a request to the document to process.
        /// </summary>
        /// <param name="Preview">preview or not this execution</param>
        /// <param name="Stat">Error/status from the operation</param>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus stat)
        {
            // Cancelling here does not return, so the prompt is still set and the rest of the
            // method still runs.
            if (mCancelCommand)
            {
                CancelAndEndCommand();
            }

            this.HUDController.PromptText = Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Properties.Resources.IDS_MOVE_INSERT_COMP_PROMPT;
            // A preview call only sets the prompt. The move request is built and processed only
            // for the non-preview execution.
            if (!preview)
            {
                if (0 == mActiveInstances.Count)
                    return;

                FreewayDocument freewayDoc = this.Document as FreewayDocument;
                FreewayComponent freewayComponent = (this.Application.ActiveDocument.ActiveSheet as FreewaySheet3D).Freeway3DCreationContext.ActiveComponent;
                Matrix3d initialMatrix = new Matrix3d(true);

                // Created once, with an identity-flagged initial matrix; the real transform is set
                // below on every call.
                if (mMoveComponentInstanceRequest == null)
                {
                    mMoveComponentInstanceRequest = new FIMoveComponentInstanceRequest(freewayDoc, freewayComponent,
                                                                                       mActiveInstances, initialMatrix, preview);
                }

                Matrix3d inverseMatrix = mMatrixTillParent;
                inverseMatrix.invert();
                Point3d mCurrentPt = GetPositioningCmdState().mCurrentPt;
                Matrix3d transformMatrix = Matrix3d.Identity;
                Vector3d translation = mCurrentPt - Point3d.kOrigin;
                transformMatrix.setTranslation(translation);

                // The translation to the picked point is combined with the inverse parent
                // transform and wrapped between the first instance's ChildToParent and
                // ParentToChild transforms. Only instance 0's transforms are used for all
                // instances. Worked case: with an identity parent and identity instance
                // transforms, a picked point (3, 4, 0) gives a pure translation of (3, 4, 0).
                transformMatrix = (mActiveInstances[0].ChildToParentTransform) * inverseMatrix * transformMatrix * (mActiveInstances[0].ParentToChildTransform);

                mMoveComponentInstanceRequest.SetTransformationMatrix(transformMatrix);
                mMoveComponentInstanceRequest.SetOccurrencePaths(mActiveOccPaths);
                mMoveComponentInstanceRequest.Preview = preview;
                freewayDoc.ProcessChangeRequest(mMoveComponentInstanceRequest, ref stat);

                // After the request is processed, the graphics detached for preview are attached
                // back to the parent.
                PutCISceneNodeBackToBase();
            }
        }

        /// <summary>
        /// Checks for the valid input(s) for the request execution.
        /// </summary>
        /// <param name="preview"></param>
        /// <returns></returns>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // Always reports valid; an empty instance list is handled inside ExecuteRequest
            // instead.
            return true;
        }

        /// <summary>
        /// Interface to receive command state events.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="cmdEvent">Command State event</param>
        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEvent)
        {
            PositioningEventArgs posEvent = cmdEvent as PositioningEventArgs;
            // Only the Accept event finishes the command; other positioning events are ignored
            // here.
            if (posEvent != null && posEvent.mEventArgs == PositioningEventArgs.EventArgs.Accept)
            {
                ApplyAndEndCommand();
            }
        }

        /// <summary>
        /// Create graphical representation.
        /// </summary>
        /// <param name="topNode">graphics node to which the representation is to be created & attached</param>
        /// <param name="status">Freeway status</param>
        public void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {
            // Nothing is drawn without an imported instance, or when the top node has no children
            // to transform.
            if (this.mActiveInstances.Count == 0)
                return;

            if (topNode.TreeNodes.Count == 0)
                return;

            // On the first call, each instance's graphics are detached from the parent's
            // referenced-instance node and attached under this interactor's display node, so they
            // can be moved as temporary graphics. Later calls only update the transform.
            if (!mbDetachedPastedCompGraphicsForPreview)
            {
                FreewayOccurrencePath occpath = new FreewayOccurrencePath(mActiveOccPaths[0], true);
                occpath.Pop();
                ComponentInstances directedGraphRef = occpath.LeafComponentInstance.Child.ReferencedComponentInstances;

                // Single attachment
                foreach (ComponentInstance previewCompInstance in mActiveInstances)
                {
                    TypedPathedObject<IDisplayNode, IDisplayNode> parentPathObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(directedGraphRef as IDisplayNode);
                    TypedPathedObject<IDisplayNode, IDisplayNode> childPathObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(previewCompInstance as IDisplayNode);

                    DisplayNodeGraphicsFactoryDetachRequest request = new DisplayNodeGraphicsFactoryDetachRequest(
                        parentPathObject, childPathObject);
                    parentPathObject.Object.GraphicsFactory.Detach(request);
                }

                mbDetachedPastedCompGraphicsForPreview = true;

                TypedPathedObject<IDisplayNode, IDisplayNode> picBasePathObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(this as IDisplayNode);

                // Single attachment
                foreach (ComponentInstance previewCompInstance in mActiveInstances)
                {
                    TypedPathedObject<IDisplayNode, IDisplayNode> childPathObject = new TypedPathedObject<IDisplayNode, IDisplayNode>(previewCompInstance as IDisplayNode);

                    DisplayNodeGraphicsFactoryAttachRequest request = new DisplayNodeGraphicsFactoryAttachRequest(
                        picBasePathObject, childPathObject);
                    picBasePathObject.Object.GraphicsFactory.Attach(request);

                    // Address adorner display.
                    SelectionEventQueryAdornerContext context = new SelectionEventQueryAdornerContext(this.Application, this.Application,
                                                                   new PathedObject(previewCompInstance));
                    this.Application.EventManager.SelectionEvents.FireQuerySelectionAdorner(context);
                    Adorner adorner = context.Adorner;
                    if (adorner != null)
                        AddPreviewAdorner(adorner);
                }
            }

            Matrix3d inverseMatrix = mMatrixTillParent;
            inverseMatrix.invert();
            // Every child group of topNode gets the same translation. The current point is read
            // again from the positioning state on each pass.
            foreach (Group activeInstGroupNode in topNode.GetChildrenList())
            {
                Point3d mCurrentPt = GetPositioningCmdState().mCurrentPt;
                Matrix3d transformMatrix = Matrix3d.Identity;
                Vector3d translation = mCurrentPt - Point3d.kOrigin;
                // The offset from the origin is mapped into the parent's frame. For example, if
                // the parent transform doubles scale, a picked point (10, 0, 0) gives a local
                // translation of (5, 0, 0).
                translation = inverseMatrix * translation;
                transformMatrix.setTranslation(translation);

                // Removing the old PreviewClientId transform before setting the new one leaves
                // exactly one preview transform on each group, so moves do not accumulate.
                TransformAttribute transAtt = activeInstGroupNode.Attributes.GetAttributeByAttributeTypeAndClientId(Attribute.AttributeTypes.Transform,
                                                                        PreviewClientId) as TransformAttribute;
                if (transAtt != null)
                {
                    activeInstGroupNode.Attributes.Remove(transAtt);
                }
                activeInstGroupNode.Attributes.SetTransform(transformMatrix, PreviewClientId,
                                                                                                    false, null);
            }
        }

        #endregion
    }
}
