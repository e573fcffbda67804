/*
 * Runs a user-tag search and stores the matching model entities in a favorites folder. OnBegin
 * reads the folder from the AddSearchEntToFavoritesCommand's ExecuteContext. A folder flagged
 * IsRefreshFolder supplies its saved search criteria and the dialog stays hidden; otherwise
 * criteria arrive when the search dialog's OK is clicked. ExecuteRequest sends a tag name equal to
 * the protrusion or depression label to a geometric extrusion search (GetExtrusionFeatures), and
 * sends other criteria to an FISearchUserTagRequest (GetEntityList). Both paths pass tag lists to
 * AddEntitiesToFolder, which turns tags into pathed face objects and issues folder-creation and
 * add-to-favorites change requests. The criteria, refresh flag and parent folder are shared
 * fields, set in OnBegin or the dialog handler and cleared at the end of ExecuteRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using static Autodesk.Catalyst.Components.Framework.Objects.Interactor;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;
using Autodesk.Catalyst.Freeway.Components.ComponentRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.Requests;
using Autodesk.Catalyst.Freeway.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.UI.MiscCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Properties;
using Body = Autodesk.Catalyst.Components.Body.Objects.Body;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.UI.MiscCommands
{
    /// <summary>
    /// Interactor behind AddSearchEntToFavoritesCommand, with one dialog command state that is
    /// shown for a new search and hidden when an existing search folder is refreshed.
    /// </summary>
    public class SearchUserTagCommandInteractor : FreewayCmdInteractor
    {
        /// <summary>
        /// Folder taken from the command's execute context in OnBegin; only its IsRefreshFolder
        /// flag and TagSearchCriteria are read.
        /// </summary>
        private FreewayFavorites mFavFolder;
        /// <summary>
        /// The execute context as a pathed object. It is the parent of any new search folder, and
        /// in refresh mode its Object is the folder that receives the entities.
        /// </summary>
        private PathedObject mParentFavFolder;
        /// <summary>
        /// True when the search of an existing folder is re-run. It suppresses the dialog, lets
        /// preview validation pass and turns off KeepUndoTransaction on the add request.
        /// </summary>
        private bool mbRefreshFolder;
        /// <summary>
        /// Current criteria, set from the dialog's OK click or from the refreshed folder. It is
        /// cleared on cancel and after each execution.
        /// </summary>
        private FreewayTagSearchCriteria mTagSearchCriteria;

        /// <constructor>
        /// SearchUserTagCommandInteractor
        /// </constructor>
        /// <summary>
        /// constructor
        /// </summary>
        /// 
        /// <param name="app">Application - The application object owning the current state</param>
        /// <param name="doc">FreewayDocument - The freeway document</param>
        /// <param name="cmd">Command - The command being interacted with</param>
        public SearchUserTagCommandInteractor(Application app, FreewayDocument doc, Command cmd)
            :
            base(app, doc, cmd)
        {
            IncrementPreviewWithUndo = false;
            IgnoreForRepeatCmd();
        }

        /// <summary>
        /// Validate the data to be acted with
        /// </summary>
        /// <param name="preview">bool false </param>
        /// <returns>false, the preview data valid or not.</returns>
        protected override bool ValidateInputsForRequest(bool preview)
        {
            // In refresh mode with criteria present, validation passes even for preview, so the
            // refresh can run without the dialog.
            if (mTagSearchCriteria != null &&
                  mbRefreshFolder)
            {
                return true;
            }
            else
            {
                // Otherwise preview is refused and a real execution is allowed. For example, a
                // dialog-driven run before OK with preview=true gives false, while preview=false
                // gives true and ExecuteRequest then returns at once because the criteria are
                // still null.
                if (preview)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Apply the request for execution
        /// </summary>
        /// <param name="preview">bool false </param>
        /// <param name="status">FreewayStatus OK or Fail</param>
        protected override void ExecuteRequest(
            bool preview, // = false 
            ref FreewayStatus status)
        {
            // Initiate and build a FITag entity search
            if (null == mTagSearchCriteria)
                return;

            // An invalid criteria set only adds an error code. The method returns before the reset
            // at its end, so both fields keep their values.
            if (false == mTagSearchCriteria.IsValidSearchCriteria())
            {
                FreewayErrorCode fError =
                    new FreewayErrorCode(
                        FreewayStatusCodes.FWY_ERROR_TAG_INVALID_SEARCH_CRITERIA);
                status.AddStatusCode(fError);
                return;
            }

            FreewayDocument fwDoc =
               Application.ActiveDocument as FreewayDocument;

            // Resource labels for the two extrusion kinds; a tag name matching either one selects
            // the geometric search instead of a tag-data query.
            string tagNameProtrusion = SelectOtherRes.IDS_Label_Protrusion as string;
            string tagNameDepression = SelectOtherRes.IDS_Label_Depression as string;

            // The third argument of string.Compare makes the match ignore case, so "protrusion"
            // and "PROTRUSION" both match a "Protrusion" label.
            if (0 == string.Compare(mTagSearchCriteria.TagName, 
                    tagNameProtrusion, true) ||
                0 == string.Compare(mTagSearchCriteria.TagName,
                    tagNameDepression, true))
            {
                // The outer test already matched one of the two labels, so false here means the
                // depression label matched.
                bool bSearchProtrusion =
                    (0 == string.Compare(mTagSearchCriteria.TagName,
                    tagNameProtrusion, true));

                // Each inner list holds the tags of one distinct extrusion feature;
                // GetExtrusionFeatures fills it without duplicates.
                List<List<TagIdType>> searchedFeatures =
                    new List<List<TagIdType>>();

                GetExtrusionFeatures(bSearchProtrusion, searchedFeatures);
                if (0 == searchedFeatures.Count)
                {
                    // A fresh status replaces the incoming one, so the error glyph shows only the
                    // not-found code.
                    status = new FreewayStatus();
                    status.AddStatusCode(
                        new FreewayErrorCode(Resources.IDS_CANT_FIND_REQUESTED_FEATURES));

                    fwDoc.ShowErrorGlyph(status);
                }
                else
                {
                    // Use the tag name as the search result subfolder
                    // name for protrusions or depressions.
                    mTagSearchCriteria.FavoriteFolderName = mTagSearchCriteria.TagName;
                    // The folder is passed by ref through every call, so the first call creates it
                    // and later calls reuse it. For example, three found features make one new
                    // folder and three add requests.
                    FreewayFavorites newFavFolder = null;
                    foreach (var entityList in searchedFeatures)
                    {
                        AddEntitiesToFolder(fwDoc,
                            entityList,
                            mParentFavFolder,
                            mTagSearchCriteria,
                            ref status,
                            ref newFavFolder);
                    }
                    // AddEntitiesToFolder stored a copy of the criteria on the folder it created;
                    // here that copy is removed again after all features are added.
                    if (null != newFavFolder)
                    {
                        newFavFolder.TagSearchCriteria =
                            null;
                    }
                }
            }
            else
            {
                // Any other tag name, or the two-condition fields, goes through the user-tag
                // search request, which also sets FavoriteFolderName on the criteria.
                List<TagIdType> searchedTagList = 
                        GetEntityList(mTagSearchCriteria, 
                                    ref status);
                if (!status.IsOK())
                {
                    fwDoc.ShowErrorGlyph(status);
                }
                else
                {
                    // Starting from null makes AddEntitiesToFolder create a new search folder,
                    // unless refresh mode redirects it to the existing folder.
                    FreewayFavorites newFavFolder = null;
                    AddEntitiesToFolder(fwDoc,
                        searchedTagList,
                        mParentFavFolder, 
                        mTagSearchCriteria,
                        ref status,
                        ref newFavFolder);

                    if (!status.IsOK())
                    {
                        fwDoc.ShowErrorGlyph(status);
                    }
                }
            }

            // Clearing both fields makes the next run depend on a new dialog OK or a new OnBegin.
            mTagSearchCriteria = null;
            mbRefreshFolder = false;
        }

        /// <summary>
        /// Collects protrusion or depression features of the active component's external bodies in
        /// two passes. The first pass uses each face's internal loops. The second pass uses the
        /// extrusion found from the feature's end face. A candidate list is added only if none of
        /// its tags equals a tag already collected.
        /// </summary>
        private void GetExtrusionFeatures(
            bool bSearchProtrusion,                 
            List<List<TagIdType>> searchedFeatures)             
        {
            FreewayDocument fwDoc = Application.ActiveDocument as FreewayDocument;
            // find all the bodies with external loops
            FreewayComponent siblingComp = fwDoc.ActiveComponent;

            // The comparer's Equals decides tag identity in the duplicate checks below.
            TagIdTypeComparer comparer = new TagIdTypeComparer();

            // If an Extrusion/Extrude depression or protrustion feature 
            // has external faces, include All the external faces
            foreach (FreewayBody body in siblingComp.Bodies)
            {
                // Only external bodies are searched; bodies of any other type are skipped.
                if (FreewayBodyType.FreewayBodyType_External != 
                    body.BodyType)
                {
                    continue;
                }

                comparer = new TagIdTypeComparer();

                foreach (FreewayFace externFace in body.Faces)
                {
                    // The face's provider information supplies mFaceID, the face identifier that
                    // the body utility takes.
                    FreewayProviderInformationForFace providerInfoForFace =
                        externFace.ProviderInformation as FreewayProviderInformationForFace;

                    // A new list per face, so each face's extrusions are checked separately
                    // against the collected features.
                    List<List<TagIdType>> extrusions =
                        new List<List<TagIdType>>();

                    if (bSearchProtrusion)
                    {
                        FIBodyUtility.GetExtrusionForFaceUsingInternalLoop(
                            providerInfoForFace.mFaceID,
                            ref extrusions,
                            1);     // 1, 1st/largest loop is the protrustion
                    }
                    else
                    {
                        FIBodyUtility.GetExtrusionForFaceUsingInternalLoop(
                            providerInfoForFace.mFaceID,
                            ref extrusions,
                            -1);    // -1, 2nd loop is the depression
                    }

                    // A candidate is dropped as soon as any one of its tags matches any collected
                    // tag. For example, with [[A,B]] collected, a candidate [C,B] is skipped
                    // because B matches, while [D,E] is added.
                    foreach (List<TagIdType> entityList in extrusions)
                    {
                        // The flag is reset for each candidate list, and the three breaks carry a
                        // match out of all the inner loops.
                        bool foundExtrusion = false;
                        foreach (TagIdType tag in entityList)
                        {
                            // Compare each pair of tags between the given 
                            // recorded entityList and all the entityLists
                            // in the container list.  Only return false
                            // if there is No match.
                            foreach (List<TagIdType> referenceList in
                                        searchedFeatures)
                            {
                                foreach (TagIdType referenceTag in
                                                referenceList)
                                {
                                    foundExtrusion =
                                        comparer.Equals(referenceTag, tag);
                                    if (foundExtrusion)
                                    {
                                        break;
                                    }
                                }
                                if (foundExtrusion)
                                {
                                    break;
                                }
                            }
                            if (foundExtrusion)
                            {
                                break;
                            }
                        }
                        if (!foundExtrusion)
                        { // Found a new extrusion entity list
                            searchedFeatures.Add(entityList);
                        }
                    }
                }
            }

            // If an Extrusion/Extrude depression or protrustion feature 
            // have Only one lump external face, find the bottom/last 
            // Extrusion/Extrude entities tags using the feature start face.
            foreach (FreewayBody body in siblingComp.Bodies)
            {
                if (FreewayBodyType.FreewayBodyType_External !=
                    body.BodyType)
                {
                    continue;
                }

                comparer = new TagIdTypeComparer();

                foreach (FreewayFace externFace in body.Faces)
                {
                    FreewayProviderInformationForFace providerInfoForFace =
                        externFace.ProviderInformation as FreewayProviderInformationForFace;

                    // A new list per face, filled by GetExtrusionForFace only when it returns
                    // true.
                    List<TagIdType> entityList =
                        new List<TagIdType>(); 

                    // The sign argument follows the first pass: 1 for a protrusion and -1 for a
                    // depression.
                    if (FIBodyUtility.GetExtrusionForFace(
                            providerInfoForFace.mFaceID,
                            ref entityList,
                            bSearchProtrusion?1:-1,   // look for a protrustion or depression
                            true))                      // search the end face
                    {
                        // The same duplicate check, now also against lists from the first pass, so
                        // a feature found by both passes is added once.
                        bool foundExtrusion = false;
                        foreach (TagIdType tag in entityList)
                        {
                            // Compare each pair of tags between the given 
                            // recorded entityList and all the entityLists
                            // in the container list.  Only return false
                            // if there is No match.
                            foreach (List<TagIdType> referenceList in
                                        searchedFeatures)
                            {
                                foreach (TagIdType referenceTag in
                                                referenceList)
                                {
                                    foundExtrusion =
                                        comparer.Equals(referenceTag, tag);
                                    if (foundExtrusion)
                                    {
                                        break;
                                    }
                                }
                                if (foundExtrusion)
                                {
                                    break;
                                }
                            }
                            if (foundExtrusion)
                            {
                                break;
                            }
                        }
                        if (!foundExtrusion)
                        { // Found a new extrusion entity list
                            searchedFeatures.Add(entityList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for the associated dialog events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cmdEventArgs"></param>
        public override void CommandStateEventSink(
            object sender, CommandStateEventArgs cmdEventArgs)
        {
            // Handles only SearchTagDialogCmdStateEventArgs; other argument types and any other
            // dialog contexts are ignored.
            FreewayDocument fwDoc =
                Application.ActiveDocument as FreewayDocument;

            FreewaySelectionSet currSelSet = fwDoc.SelectionSet as FreewaySelectionSet;
            SearchTagDialogCmdStateEventArgs commandContextArgs =
                                cmdEventArgs as SearchTagDialogCmdStateEventArgs;

            if (commandContextArgs != null)
            {
                if (commandContextArgs.mCmdEventContext ==
                    AddTagDialogCmdStateEventArgs.CmdEventContext.eOkButtonClick)
                {
                    // The criteria from the dialog are stored before ApplyAndEndCommand, since
                    // ExecuteRequest reads them from this field.
                    mTagSearchCriteria = commandContextArgs.mTagSeachCriteria;
                    ApplyAndEndCommand();
                }
                else if (commandContextArgs.mCmdEventContext ==
                    AddTagDialogCmdStateEventArgs.CmdEventContext.eCancelButtonClick)
                {
                    // Sets up the end conditions for the ending without parameter data
                    mTagSearchCriteria = null;
                    // The criteria were nulled first, so any execution that still follows returns
                    // at once.
                    CancelAndEndCommand();
                }
            }
        }

        /// <summary>
        /// Creates all of the command states used by the command.
        /// </summary>
        /// <example>
        /// A 'select' command would contain a 'Selection' WorkingCommandState
        /// </example>
        protected override void CreateCommandStates()
        {
            // Creates the single dialog state; GetDialogCmdState and the refresh loops look it up
            // by type.
            SearchTagDialogCmdState searchDialogCmdState =
                       new SearchTagDialogCmdState(Application, this);

            searchDialogCmdState.UniqueIdentifier =
                "Dialog Command State";
            
            // Reflects the refresh flag as it stands when the states are created; OnBegin sets the
            // flag again after reading the folder.
            searchDialogCmdState.IsShowDialog = !mbRefreshFolder;

            AddCommandState(searchDialogCmdState);

        }

        /// <summary>
        /// The command end method
        /// </summary>
        /// <param name="reason"></param>
        public override void OnEnd(ReasonsForEnding reason)
        {
            //End the command
            base.OnEnd(reason);

            // Hides the dialog after the base end processing, for both OK and cancel endings.
            GetDialogCmdState().HideDialog();
        }

        /// <summary>
        /// The command begining method
        /// </summary>
        public override void OnBegin()
        {
            // Reads the folder context from the registered AddSearchEntToFavoritesCommand
            // instance, found by its unique name, not from the command this interactor was built
            // with.
            Application catalystFramework = Application;

            // The AddSearchEntToFavoritesCommand instance is looked up
            // in the command collection by its unique name.
            
            Command command =
                catalystFramework.CommandManager.Commands[
                Names.Commands.AddSearchEntToFavoritesCommand];

            AddSearchEntToFavoritesCommand 
                addSearchEntToFavoritesCommand =                         
                command as AddSearchEntToFavoritesCommand;

            // The execute context must be a PathedObject whose Object is a FreewayFavorites, since
            // the results of the as-casts are used without null checks.
            mFavFolder =
                (addSearchEntToFavoritesCommand.ExecuteContext as
                    PathedObject).Object as FreewayFavorites;
            mParentFavFolder = 
                addSearchEntToFavoritesCommand.ExecuteContext as
                    PathedObject;
            // The folder's refresh flag decides the mode for the whole run.
            mbRefreshFolder = mFavFolder.IsRefreshFolder;

            if (mbRefreshFolder)
            {
                // The same command instance will be run repeatedly
                // The first command run is a seeding for search criterion from
                // the user tag filter
                
                mTagSearchCriteria = mFavFolder.TagSearchCriteria;

                // Disable the calling command dialog display
                foreach (FreewayCommandState commandState in mCommandStates)
                {
                    if (commandState is SearchTagDialogCmdState)
                    {
                        (commandState as SearchTagDialogCmdState).IsShowDialog = false;
                    }
                }

            }
            // The fields and dialog flags are set before base.OnBegin runs.
            base.OnBegin();
        }

        /// <summary>
        /// In refresh mode the dialog is hidden again once the command states are activated.
        /// </summary>
        protected override void OnPostCommandStatesActivation()
        {
            if (mbRefreshFolder)
            {
                foreach (FreewayCommandState commandState in mCommandStates)
                {
                    if (commandState is SearchTagDialogCmdState)
                    {
                         (commandState as SearchTagDialogCmdState).HideDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first dialog command state, or null if none was created.
        /// </summary>
        private SearchTagDialogCmdState GetDialogCmdState()
        {
            SearchTagDialogCmdState dialogCmdState = null;

            foreach (FreewayCommandState commandState in mCommandStates)
            {
                if (commandState is SearchTagDialogCmdState)
                {
                    dialogCmdState = commandState as SearchTagDialogCmdState;
                    break;
                }
            }

            return dialogCmdState;
        }



        /// <summary>
        /// Does nothing when the document is null or the tag list is null or empty. Each tag is
        /// resolved to one pathed face object, and tags that resolve to none are dropped. The
        /// target folder is the refreshed one, a newly created search folder, or the one passed in.
        /// An AddToFavoritesRequest then adds the objects, and any failure is written to status.
        /// </summary>
        public void AddEntitiesToFolder(
            FreewayDocument fwDoc,
            List<TagIdType> searchedTagList,                                    
            PathedObject parentFavFolder,   
            FreewayTagSearchCriteria tagSearchCriteria,
            ref FreewayStatus status,
            ref FreewayFavorites FavFolderToAddResult)
        {
            if (null != fwDoc && 
                null != searchedTagList &&
                searchedTagList.Count > 0)
            {
                // Do not use smart list here, we need to break it into components
                List<PathedObject> entitiesForReference =
                    new List<PathedObject>();

                if (null != searchedTagList)
                {
                    foreach (TagIdType tag in searchedTagList)
                    {
                        List<PathedObject> poList =
                            GetPOFromTag(fwDoc, tag);
                        if (null!=poList && 0<poList.Count)
                        {
                            // GetPOFromTag can return one path per body node containing the face;
                            // only the first path is kept, so each tag adds at most one entry.
                            entitiesForReference.Add(poList.First());
                        }
                    }
                }

                // In refresh mode the existing folder is reused, and any folder passed in is
                // overwritten.
                if (mbRefreshFolder)
                {
                    // We're Refreshing an existing subfolder
                    FavFolderToAddResult =
                        parentFavFolder.Object as FreewayFavorites;
                }
                else if (null == FavFolderToAddResult)
                {
                    // For a null==newFavFolder case, New subtree will be created and
                    // new FreewayFavorites node will be returned.

                    // Undo for New Favorites folder
                    NewFavoriteFolderRequest newFavoritesFolderRequest =
                        new NewFavoriteFolderRequest(fwDoc, parentFavFolder);
                    // The folder name comes from the criteria, which for tag searches
                    // GetEntityList set from the request's search folder name.
                    newFavoritesFolderRequest.NewFavoriteFolderName =
                        tagSearchCriteria.FavoriteFolderName;
                    newFavoritesFolderRequest.NewFavoriteSearchFolder = true;

                    // If this request fails, the status carries the error, and NewFavoriteFolder
                    // may be null. The null checks below then skip storing the criteria and the add.
                    fwDoc.ProcessChangeRequest(newFavoritesFolderRequest, ref status);

                    // The created folder comes back from the request; the criteria are copied onto
                    // it, not stored as a shared reference.
                    FavFolderToAddResult = newFavoritesFolderRequest.NewFavoriteFolder;
                    if (null != FavFolderToAddResult)
                    {
                        FavFolderToAddResult.TagSearchCriteria =
                            new FreewayTagSearchCriteria(tagSearchCriteria);
                    }
                }

                // Undo for Add Entities To Favorites Folder
                if(null != fwDoc &&
                   null!= FavFolderToAddResult &&
                   null != entitiesForReference)
                {
                    // The add runs even if some tags resolved to nothing, and even if no tag
                    // resolved at all.
                    AddToFavoritesRequest addToFavoritesRequest =
                        new AddToFavoritesRequest(fwDoc, FavFolderToAddResult, entitiesForReference);
                    // Refresh runs add entities without keeping an undo transaction; new searches
                    // keep one.
                    addToFavoritesRequest.KeepUndoTransaction =
                        !mbRefreshFolder;
                    fwDoc.ProcessChangeRequest(addToFavoritesRequest, ref status);
                }
            }
        }


        /// <summary>
        /// Resolves a tag to pathed objects that reach its face through each containing body in the
        /// browser tree. A tag whose entity is not a FreewayFace yields an empty list.
        /// </summary>
        private List<PathedObject> GetPOFromTag(FreewayDocument fwDoc, TagIdType tag)
        {
            List<PathedObject> returnList = new List<PathedObject>();

            Entity fEntity = fwDoc.GetEntityFromTag(tag);
            if (fEntity is FreewayFace)
            {
                FreewayFace fwFace = fEntity as FreewayFace;

                Set<BrowserNode> nodeSet =
                    new Set<BrowserNode>();
                (FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(
                    fwDoc).AssemblyTree as BrowserTree).TopComponent.
                    FindAllTheObjectsThatContainFace(
                    fwFace, nodeSet);
                // The set is filled with every browser node whose object contains the face; only
                // nodes whose model object is a Body are used below.
                if (null != nodeSet && 0 < nodeSet.Count)
                {
                    // Search for the root body
                    foreach (BrowserNode foundNode in nodeSet)
                    {
                        if (null != foundNode.ModelObject.Object &&
                            foundNode.ModelObject.Object is Body)
                        {
                            Body fwBody =
                                foundNode.ModelObject.Object as Body;
                            PathedObject refPathedObj =
                                    foundNode.MakePathedObject();
                            if (refPathedObj != null &&
                                null != fwBody.Faces)
                            {
                                // The node's path is extended by the body's face collection and
                                // then the face, so the pathed object addresses the face under
                                // that body.
                                refPathedObj.Push(fwBody.Faces);
                                refPathedObj.Push(fwFace);
                                returnList.Add(refPathedObj);
                            }
                        }
                    }

                }
            }
            return returnList;
        }


        /// <summary>
        /// Builds a user-tag search request on the model's component definition and chooses a
        /// SetTagData overload by which criteria fields are filled. TagName wins over TagName1, and
        /// TagName1 wins over TagName2 alone. If none are set, the request runs with no tag data.
        /// Writes the request's search folder name into the passed criteria.
        /// </summary>
        public List<TagIdType> GetEntityList(
            FreewayTagSearchCriteria tagSearchCriteria,
            ref FreewayStatus status)
        {
            // Passed as the request's exact-search flag, always false here.
            bool mbExactSearch = false;

            List<TagIdType> searchedTagList =
                new List<TagIdType>();

            FreewayDocument fwDoc =
                    Application.ActiveDocument as FreewayDocument;
            ComponentDefinition tagComp = fwDoc.Sheet3D.Model.ComponentDefinition;

            FISearchUserTagRequest fiSearchReq =
                new FISearchUserTagRequest(fwDoc, tagComp as FreewayComponent, mbExactSearch);

            // A name with a value searches by the name/value pair; a name alone uses the overload
            // with true.
            if (null != tagSearchCriteria.TagName &&
                string.Empty != tagSearchCriteria.TagName)
            {
                if (null != tagSearchCriteria.TagValue &&
                    string.Empty != tagSearchCriteria.TagValue)
                {
                    fiSearchReq.SetTagData(tagSearchCriteria.TagName,
                                           tagSearchCriteria.TagValue);
                }
                else
                {
                    fiSearchReq.SetTagData(tagSearchCriteria.TagName, true);
                }

            }
            else if (null != tagSearchCriteria.TagName1 &&
                     string.Empty != tagSearchCriteria.TagName1)
            {
                 if (null != tagSearchCriteria.TagName2 &&
                     string.Empty != tagSearchCriteria.TagName2)
                 {
                     // The two check flags pick which conditions carry a comparison. For example,
                     // with bValidCheck1 true and bValidCheck2 false, the second tag takes part by
                     // name only, joined by LogicalOperator.
                     if (tagSearchCriteria.bValidCheck1 &&
                         tagSearchCriteria.bValidCheck2)
                     {
                         fiSearchReq.SetTagData(tagSearchCriteria.TagName1,
                                                (int)tagSearchCriteria.ComparisonOperator1,
                                                tagSearchCriteria.TagValue1,
                                                tagSearchCriteria.TagValueStr1,
                                                (int)tagSearchCriteria.LogicalOperator,
                                                tagSearchCriteria.TagName2,
                                                (int)tagSearchCriteria.ComparisonOperator2,
                                                tagSearchCriteria.TagValue2,
                                                tagSearchCriteria.TagValueStr2);
                     }
                     else if (tagSearchCriteria.bValidCheck1 &&
                              !tagSearchCriteria.bValidCheck2)
                     {
                         fiSearchReq.SetTagData(tagSearchCriteria.TagName1,
                                                (int)tagSearchCriteria.ComparisonOperator1,
                                                tagSearchCriteria.TagValue1,
                                                tagSearchCriteria.TagValueStr1,
                                                (int)tagSearchCriteria.LogicalOperator,
                                                tagSearchCriteria.TagName2);
                     }
                     else if (!tagSearchCriteria.bValidCheck1 &&
                               tagSearchCriteria.bValidCheck2)
                     {
                         fiSearchReq.SetTagData(tagSearchCriteria.TagName1,
                                                (int)tagSearchCriteria.LogicalOperator,
                                                tagSearchCriteria.TagName2,
                                                (int)tagSearchCriteria.ComparisonOperator2,
                                                tagSearchCriteria.TagValue2,
                                                tagSearchCriteria.TagValueStr2);
                     }
                     else
                     {
                         fiSearchReq.SetTagData(tagSearchCriteria.TagName1,
                                                (int)tagSearchCriteria.LogicalOperator,
                                                tagSearchCriteria.TagName2);
                     }

                 }
                 else
                 {
                     // With no second name, the first condition carries its comparison only when
                     // bValidCheck1 is set; otherwise only the name is searched, with false.
                     if (tagSearchCriteria.bValidCheck1)
                     {
                         fiSearchReq.SetTagData(tagSearchCriteria.TagName1,
                             (int)tagSearchCriteria.ComparisonOperator1,
                              tagSearchCriteria.TagValue1,
                              tagSearchCriteria.TagValueStr1);
                     }
                     else
                     {
                         fiSearchReq.SetTagData(tagSearchCriteria.TagName1, false);
                     }
                 }
            }
            else if (null != tagSearchCriteria.TagName2 &&
                     string.Empty != tagSearchCriteria.TagName2)
            {
                // TagName2 alone is handled like the single-first-name case, using the second set
                // of fields.
                if (tagSearchCriteria.bValidCheck2)
                {
                     fiSearchReq.SetTagData(tagSearchCriteria.TagName2, 
                                            (int)tagSearchCriteria.ComparisonOperator2,
                                             tagSearchCriteria.TagValue2,
                                             tagSearchCriteria.TagValueStr2);
                }
                else
                {
                    fiSearchReq.SetTagData(tagSearchCriteria.TagName2, false);
                }
            }
            
            // Execute reports errors through status; the result list and folder name are read even
            // when status is not OK.
            fiSearchReq.Execute(ref status);
            searchedTagList = fiSearchReq.GetSearchResult();

            tagSearchCriteria.FavoriteFolderName =
                fiSearchReq.GetSearchFolderName();
            return searchedTagList;
        }
        
    }
}
