/*
 * Runs a tag-based face search on the active component, groups the matching faces by the body that
 * owns them, and then deletes, selects or bookmarks those faces, depending on the action type the
 * dialog sends. The dialog command state reports Apply, Preview and Cancel through
 * CommandStateEventSink, which stores the search criteria and action type before anything reads
 * them. FindEligibleFaces rebuilds mConnectedFaceListArray, the body-to-face-tags map that
 * ValidateInputsForRequest, Preview and ExecuteRequest all read and that Cleanup empties. While
 * the command runs, every unselect query is refused, so faces it selects stay selected until OnEnd
 * decides whether to clear them.
 */
namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands
{
    #region "Usings"

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
    using Autodesk.Catalyst.Freeway.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.UI.CommandFramework;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.Components.FIRequests;
    using Autodesk.Catalyst.Freeway.PlugIns.Utils;
    using Autodesk.Catalyst.Freeway.Components.FITag;
    using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
    using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Freeway.Components.Browser;

    using Autodesk.Catalyst.Components.Body.Objects;
    using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;
    using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;
    using Body = Autodesk.Catalyst.Components.Body.Objects.Body;
    #endregion

    #region "ModelSimplificationCmdInteractor Class"

    /// <summary>
    /// Interactor for the model simplification command, built on the HUD interactor base so that it
    /// works through a dialog command state rather than direct picking.
    /// </summary>
    public class ModelSimplificationCmdInteractor : FreewayHUDCmdInteractor
    {
        /// <summary>
        /// Created on the first non-preview delete run and then reused for later runs of the same
        /// interactor.
        /// </summary>
        FIModelSimplificationRequest mModelSimplificationRequest;
        /// <summary>
        /// Favorites folder that receives bookmarked faces; created on the first create-favorite
        /// run, then reused.
        /// </summary>
        private FreewayFavorites mFavFolderToAddResult;
        private FreewayComponent mActiveComponent;
        /// <summary>
        /// When true, the dialog is neither shown nor kept visible, and the add-to-favorites
        /// request keeps no undo transaction.
        /// </summary>
        bool mbRefreshFolder;
        /// <summary>
        /// Maps each body to the tags of its faces that matched the last search; a body appears
        /// only if at least one of its faces matched.
        /// </summary>
        Dictionary<FreewayBody, List<TagIdType>> mConnectedFaceListArray = new Dictionary<FreewayBody, List<TagIdType>>();
        /// <summary>
        /// Groups of tag criteria, each paired with the logical operator that joins the group; set
        /// from dialog events and must be non-null before FindEligibleFaces runs.
        /// </summary>
        private IList<KeyValuePair<IList<FreewayTagSearchCriteria>, FreewayTagSearchCriteria.LogicalOprator>> mTagSearchCriterias;
        /// <summary>
        /// Compared against the Names.UiNames action constants to choose what ExecuteRequest and
        /// the preview event do.
        /// </summary>
        private string mActionType;
        /// <summary>
        /// Set by each search and reset after an Apply event is handled.
        /// </summary>
        private bool mbFacesSearchDone;
        /// <summary>
        /// Tells OnEnd to keep the selection when the select action has just run.
        /// </summary>
        private bool mSelectActionTypeExecuted;
        #region "Constructor"

        /// <summary>
        /// Turns off preview undo increments and commit-on-end, and excludes the command from
        /// repeat, before any request runs.
        /// </summary>
        public ModelSimplificationCmdInteractor(Application app, FreewayDocument doc, Command cmd)
            : base(app, doc, cmd)
        {
            IncrementPreviewWithUndo = false;
            IgnoreForRepeatCmd();
            mActiveComponent = doc.ActiveComponent as FreewayComponent;
            mbCommitOnEnd = false;
        }
        #endregion
        /// <summary>
        /// Empties the face map when the interactor is finalized.
        /// </summary>
        ~ModelSimplificationCmdInteractor()
        {
            mConnectedFaceListArray.Clear();
        }
        /// <summary>
        /// Returns null rather than any selection criteria; the command class passes this value on
        /// unchanged.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation()
        {
            return null;
        }

        /// <summary>
        /// Does work only when preview is false; a preview call just redraws. The branch taken
        /// depends on mActionType, and an unrecognised action type also only redraws.
        /// </summary>
        protected override void ExecuteRequest(bool preview, ref FreewayStatus status)
        {
            if (!preview)
            {
                mSelectActionTypeExecuted = false;
                FreewayDocument fwDoc = Application.ActiveDocument as FreewayDocument;
                FreewayComponent fwComponent = fwDoc.ActiveComponent as FreewayComponent;
                // Clearing first means the select branch ends with exactly the found faces
                // selected, and the other branches leave nothing selected.
                ClearSelection();

                if (mActionType == Names.UiNames.ModelSimplificationDelete)
                {
                    if (mModelSimplificationRequest == null)
                    {
                        mModelSimplificationRequest = new FIModelSimplificationRequest(Application.ActiveDocument as FreewayDocument, fwComponent, preview);
                    }
                    foreach (KeyValuePair<FreewayBody, List<TagIdType>> pair in mConnectedFaceListArray)
                    {
                        // Deletes the whole body instead of its faces when exactly one body
                        // matched and every one of its faces did. For example, a single body with
                        // 6 faces and 6 matching tags is deleted; with two bodies in the map,
                        // faces are removed even where a body matched in full.
                        if (pair.Key.Faces.Count == pair.Value.Count && mConnectedFaceListArray.Count == 1)
                        {
                            FreewayComponent comp = pair.Key.Owner as FreewayComponent;
                            FIDeleteBodyRequest deleteBodyReq = new FIDeleteBodyRequest(Application.ActiveDocument as FreewayDocument, comp);
                            deleteBodyReq.AddBody(pair.Key.Tag, pair.Key);
                            (Application.ActiveDocument as FreewayDocument).ProcessChangeRequest(deleteBodyReq, ref status);
                            // Leaves the loop once the body delete request has been processed.
                            break;
                        }
                        foreach (TagIdType tag in pair.Value)
                        {
                            // Each matched face is queued under its owning body's tag, so one
                            // request carries the faces of every body.
                            mModelSimplificationRequest.AddFace(pair.Key.Tag, pair.Key, tag);
                        }
                    }
                    mModelSimplificationRequest.Preview = preview;
                    if (mModelSimplificationRequest != null)
                    {
                        fwDoc.ProcessChangeRequest(mModelSimplificationRequest, ref status);
                    }
                }
                else if(mActionType == Names.UiNames.ModelSimplificationSelect)
                {
                    // A face tag can expand to several pathed objects, one for each browser node
                    // that shows the face, and all of them are selected.
                    foreach (KeyValuePair<FreewayBody, List<TagIdType>> b in mConnectedFaceListArray)
                    {
                        foreach (TagIdType tag in b.Value)
                        {
                            List<PathedObject> options = GetPOFromTag(fwDoc, tag);

                            foreach (PathedObject pO in options)
                            {
                                Document.SelectionSet.Add(pO);
                            }
                        }
                    }
                    mSelectActionTypeExecuted = true;
                }
                else if (mActionType == Names.UiNames.ModelSimplificationCreateFavorite)
                {
                    // Only the first path of each face is bookmarked, so a face appears once in
                    // the favorites folder even when several nodes show it.
                    List<PathedObject> selectedFaces = new List<PathedObject>();
                    foreach (KeyValuePair<FreewayBody, List<TagIdType>> tagPair in mConnectedFaceListArray)
                    {
                        foreach (TagIdType tag in tagPair.Value)
                        {
                            List<PathedObject> options = GetPOFromTag(fwDoc, tag);

                            if(options != null && options.Count >0)
                            {
                                selectedFaces.Add(options.First());
                            }

                        }
                    }
                    // The folder is made under the favorites browser's top component with the
                    // resource name, as a plain favorites folder rather than a search folder.
                    if (mFavFolderToAddResult == null)
                    {
                        // arbitrarily take the topComponent as the parent for the new FavoriteSearch Folder
                        BrowserTree browserControl = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(fwDoc).FavoriteFolders;
                        PathedObject topOfTreeForContext = browserControl.TopComponent.MakePathedObject();
                        if (topOfTreeForContext != null)
                        {
                            if (mFavFolderToAddResult == null)
                            {
                                // create a new FavoriteSearch folder here using this parent, instead of asking user
                                NewFavoriteFolderRequest addNewFavoriteFolderReq = new NewFavoriteFolderRequest(fwDoc, topOfTreeForContext);
                                addNewFavoriteFolderReq.NewFavoriteFolderName = Resources.IDS_SIMPLIFY_FAVORITE_FOLDER;
                                addNewFavoriteFolderReq.NewFavoriteSearchFolder = false;
                                fwDoc.ProcessChangeRequest(addNewFavoriteFolderReq, ref status);
                                mFavFolderToAddResult = addNewFavoriteFolderReq.NewFavoriteFolder;
                            }
                        }
                    }
                    if (fwDoc != null && mFavFolderToAddResult != null && selectedFaces != null)
                    {
                        AddToFavoritesRequest addToFavReq = new AddToFavoritesRequest(fwDoc, mFavFolderToAddResult, selectedFaces);
                        // Refresh mode processes the request without keeping its undo transaction.
                        addToFavReq.KeepUndoTransaction = !mbRefreshFolder;
                        fwDoc.ProcessChangeRequest(addToFavReq, ref status);
                    }
                }
            }
            // Redraws after every call, preview or not, so selection and model changes show at
            // once.
            Document.Draw();
        }
        /// <summary>
        /// Keeps the framework from clearing the selection itself; OnEnd clears it unless the
        /// select action has run.
        /// </summary>
        public override bool ClearSelectionOnEnd()
        
        {
            return false;
        }

        /// <summary>
        /// Shows the matches as a selection: clears the old selection, repeats the search, then
        /// selects every path of every matched face.
        /// </summary>
        private void Preview()
        {
            ClearSelection();
            FindEligibleFaces();
            foreach (KeyValuePair<FreewayBody, List<TagIdType>> b in mConnectedFaceListArray)
            {
                foreach (TagIdType tag in b.Value)
                {
                    List<PathedObject> options = GetPOFromTag(Document as FreewayDocument, tag);

                    foreach (PathedObject pO in options)
                    {
                        Document.SelectionSet.Add(pO);
                    }
                }
            }
        }

        /// <summary>
        /// Apply is allowed only when the search found at least one face; otherwise the Apply
        /// control is disabled and false is returned.
        /// </summary>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            if (mConnectedFaceListArray.Count > 0)
            {
                return true;
            }
            else
            {
                ReadyForApply(false);
                return false;
            }
        }

        /// <summary>
        /// Registers the single dialog state, shown unless refresh mode is on; OnBegin and
        /// OnPostCommandStatesActivation hide it again in refresh mode.
        /// </summary>
        protected override void CreateCommandStates()
        {
            ModelSimplifyDialogCmdState HoleDialogCmdState = new ModelSimplifyDialogCmdState(Application, this);
            HoleDialogCmdState.UniqueIdentifier = "Dialog Command State";
            HoleDialogCmdState.IsShowDialog = !mbRefreshFolder;

            AddCommandState(HoleDialogCmdState);
        }

        /// <summary>
        /// The unselect handler is attached before base.OnBegin, and OnEnd detaches it.
        /// </summary>
        public override void OnBegin()
        {
            if(mbRefreshFolder)
            {
                foreach (FreewayCommandState state in mCommandStates)
                {
                    if (state is ModelSimplifyDialogCmdState)
                    {
                        (state as ModelSimplifyDialogCmdState).IsShowDialog = false;
                    }
                }
            }
            Application.EventManager.SelectionEvents.OnSelectionEventUnSelectPermitted += SelectionEvents_OnSelectionEventUnSelectPermitted;
            base.OnBegin();
        }

        /// <summary>
        /// Refuses every unselect request while the command runs, so matched faces cannot be
        /// dropped from the selection by hand.
        /// </summary>
        void SelectionEvents_OnSelectionEventUnSelectPermitted(UnSelectEventQueryContext context)
        {
            context.IsPermitted = false;
        }

        /// <summary>
        /// Detaches the unselect handler before the selection is cleared, then hides the dialog
        /// after the base class has ended the command.
        /// </summary>
        public override void OnEnd(ReasonsForEnding reason)
        {
            Application.EventManager.SelectionEvents.OnSelectionEventUnSelectPermitted -= SelectionEvents_OnSelectionEventUnSelectPermitted;
            if (!mSelectActionTypeExecuted)
            {
                ClearSelection();
            }
            base.OnEnd(reason);
            GetDialogCmdState().HideDialog();
            
        }

        /// <summary>
        /// Cancel drops the selection as well as the search results.
        /// </summary>
        protected override void OnCancel()
        {
            ClearSelection();
            Cleanup();
        }

        /// <summary>
        /// Apply drops only the search results, leaving any selection made by the select action.
        /// </summary>
        protected override void OnApply()
        {
            Cleanup();
        }

        private void ClearSelection()
        {
            Document.HighlightSet.Clear();
            Document.SelectionSet.Clear();
        }

        /// <summary>
        /// Routes dialog events; each event carries a single context, so at most one of the three
        /// branches below runs.
        /// </summary>
        public override void CommandStateEventSink(Object sender, CommandStateEventArgs cmdEventArgs)
        {
            SelectionSet mSelectionList = (Application.ActiveDocument as FreewayDocument).SelectionSet;

            ModelSimplifyDialogCmdStateEventArgs eventArgs = cmdEventArgs as ModelSimplifyDialogCmdStateEventArgs;
            if (eventArgs != null)
            {
                // The search runs again on the criteria Apply brings, as they may have changed
                // since a preview.
                if (eventArgs.mCmdEventContext == ModelSimplifyDialogCmdStateEventArgs.CmdEventContext.Apply)
                {
                    mTagSearchCriterias = eventArgs.mTagSeachCriterias;
                    mActionType = eventArgs.mActionType;

                    // Apply always rebuilds the face map from the criteria it just received, then
                    // either applies and ends or cancels and ends, depending on whether any face
                    // matched.
                    FindEligibleFaces();

                    if (ValidateInputsForRequest(false))
                        ApplyAndEndCommand();
                    else
                        CancelAndEndCommand();
                    mbFacesSearchDone = false;
                }
                // A Preview event whose action is the preview action selects the matches and
                // returns; any other action only clears the current selection.
                if (eventArgs.mCmdEventContext == ModelSimplifyDialogCmdStateEventArgs.CmdEventContext.Preview)
                {
                    mTagSearchCriterias = eventArgs.mTagSeachCriterias;
                    mActionType = eventArgs.mActionType;
                    if (mActionType == Names.UiNames.ModelSimplificationPreview)
                    {
                        Preview();
                        return;
                    }
                    ClearSelection();
                }
                // Cancel forgets the criteria and action type before ending the command.
                if (eventArgs.mCmdEventContext == ModelSimplifyDialogCmdStateEventArgs.CmdEventContext.Cancel)
                {
                    if (mTagSearchCriterias != null)
                    {
                        mTagSearchCriterias.Clear();
                    }
                    mTagSearchCriterias = null;
                    mActionType = null;
                    CancelAndEndCommand();
                }
            }
        }

        /// <summary>
        /// In refresh mode the dialog is hidden again once the command states are active.
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            if(mbRefreshFolder)
            {
                foreach (FreewayCommandState state in mCommandStates)
                {
                    if (state is ModelSimplifyDialogCmdState)
                    {
                        (state as ModelSimplifyDialogCmdState).HideDialog();
                    }
                }
            }
        }

        #region "PrivateMethods"
        /// <summary>
        /// Resolves a face tag to every browser path that reaches the face through a body node in
        /// the assembly tree. A surface body's path is converted to a component scene path and
        /// extended with its owner's body collection and the body. Every path then ends with the
        /// body's faces collection and the face. Tags that are not faces give an empty list.
        /// </summary>
        private List<PathedObject> GetPOFromTag(FreewayDocument fwDoc, TagIdType tag)
        {
            List<PathedObject> faceList = new List<PathedObject>();
            Entity entity = fwDoc.GetEntityFromTag(tag);
            if (entity is FreewayFace)
            {
                FreewayFace face = entity as FreewayFace;
                Set<BrowserNode> foundNodes = new Set<BrowserNode>();
                FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(fwDoc).AssemblyTree.TopComponent.FindAllTheObjectsThatContainFace(face, foundNodes);

                if (foundNodes != null && foundNodes.Count > 0)
                {
                    foreach (BrowserNode node in foundNodes)
                    {
                        if (node.ModelObject.Object is Body)
                        {
                            Body body = node.ModelObject.Object as Body;
                            PathedObject convertedIdPath = node.MakePathedObject();

                            if (body.IsSurface())
                            {
                                convertedIdPath = FreewayOccurrencePath.ConvertFreewayOccurrenceToComponentScenePath(new FreewayOccurrencePath(convertedIdPath));
                                FreewayComponent comp = body.Owner as FreewayComponent;
                                convertedIdPath.Push(comp.Bodies);
                                convertedIdPath.Push(body);
                            }
                            if (convertedIdPath != null && body.Faces != null)
                            {
                                convertedIdPath.Push(body.Faces);
                                convertedIdPath.Push(face);
                                faceList.Add(convertedIdPath);
                            }
                        }
                    }
                }
            }
            return faceList;
        }

        /// <summary>
        /// Converts the dialog criteria into search conditions, runs the user tag search on the
        /// active component at once, and groups the matching face tags by owning body. Always
        /// returns true; the search status stays local to this method.
        /// </summary>
        private bool FindEligibleFaces()
        {
            mbFacesSearchDone = true;
            if(mConnectedFaceListArray.Count != 0)
            {
                mConnectedFaceListArray.Clear();
            }

            FreewayDocument fwDoc = Application.ActiveDocument as FreewayDocument;
            FreewayComponent fwComponent = fwDoc.ActiveComponent as FreewayComponent;
            FISearchUserTagRequest searchTagReq = new FISearchUserTagRequest(fwDoc, fwComponent, false);

            // Each criteria group becomes one inner condition list, paired with its joining
            // operator converted to an int.
            List<KeyValuePair<List<FISearchCondition>, int>> srcFISearchConditions = new List<KeyValuePair<List<FISearchCondition>, int>>(mTagSearchCriterias.Count);

            foreach (KeyValuePair<IList<FreewayTagSearchCriteria>, FreewayTagSearchCriteria.LogicalOprator> pair in mTagSearchCriterias)
            {
                List<FISearchCondition> srcInnerList = new List<FISearchCondition>(pair.Key.Count);
                foreach (var tagCondition in pair.Key)
                {
                    FISearchCondition srcFISearchCondition = new FISearchCondition();
                    if (srcFISearchCondition != null)
                    {
                        // Each condition holds up to two tag comparisons joined by a logical
                        // operator, with every enum passed as its int value.
                        srcFISearchCondition.SetTagData(tagCondition.TagName1, Convert.ToInt32(tagCondition.ComparisonOperator1), tagCondition.TagValue1,
                                tagCondition.TagValueStr1, Convert.ToInt32(tagCondition.LogicalOperator), tagCondition.TagName2,
                                Convert.ToInt32(tagCondition.ComparisonOperator2), tagCondition.TagValue2, tagCondition.TagValueStr2);
                        // A face-type filter is added only when the criterion asks for a specific
                        // face type.
                        if (tagCondition.FaceTypeSearchCriteria != FreewayTagSearchCriteria.FaceTypeCriteria.DontCare)
                        {
                            srcFISearchCondition.SetFaceTypeSearchParam((int)tagCondition.FaceTypeSearchCriteria);
                        }
                        srcInnerList.Add(srcFISearchCondition);
                    }
                }
                srcFISearchConditions.Add(new KeyValuePair<List<FISearchCondition>, int>(srcInnerList, Convert.ToInt32(pair.Value)));
            }
            searchTagReq.SetTagData(srcFISearchConditions);
            FreewayStatus status = new FreewayStatus();
            searchTagReq.Execute(ref status);

            List<TagIdType> searchResults = searchTagReq.GetSearchResult();
            FreewayBody fBody = null;
            foreach (TagIdType tag in searchResults)
            {
                fBody = null;
                // Result tags that do not resolve to a face of the active component are skipped.
                FreewayFace fFace = fwComponent.GetFaceFromId(tag);
                if (fFace != null)
                {
                    fBody = fFace.Payload.Body as FreewayBody;
                    List<TagIdType> faceTagList = null;
                    // Finds an existing key for the face's body using Equals. For example, tags t1
                    // and t2 on body A and t3 on body B give A with t1 and t2, and B with t3.
                    foreach (FreewayBody tfBody in mConnectedFaceListArray.Keys)
                    {
                        if (tfBody.Equals(fBody))
                        {
                            mConnectedFaceListArray.TryGetValue(tfBody, out faceTagList);
                        }
                    }
                    if (faceTagList == null)
                    {
                        faceTagList = new List<TagIdType>();
                        faceTagList.Add(tag);
                        mConnectedFaceListArray.Add(fBody, faceTagList);
                    }
                    else
                    {
                        faceTagList.Add(tag);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the first dialog command state, or null when none is registered.
        /// </summary>
        private ModelSimplifyDialogCmdState GetDialogCmdState()
        {
            foreach (FreewayCommandState cmdState in mCommandStates)
            {
                if (cmdState is ModelSimplifyDialogCmdState)
                {
                    return cmdState as ModelSimplifyDialogCmdState;
                }
            }
            return null;
        }

        private void Cleanup()
        {
            mConnectedFaceListArray.Clear();
        }
        #endregion

        /// <summary>
        /// Fixed plug-in name for this interactor; the context page name comes from resources.
        /// </summary>
        public string PluginName { get => "SurfaceCommandsPlugIn"; }

        public string ContextPageName { get => Resources.IDS_MODEL_SIMPLIFICATION; }

    }
    #endregion
}
