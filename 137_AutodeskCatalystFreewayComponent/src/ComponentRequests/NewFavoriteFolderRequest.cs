/*
 * Creates a new favorites folder under a target favorites folder and, unless it is flagged as a
 * search folder, fills it from the document's current selection. Callers set the optional name and
 * search flag through write-only properties before Execute, and read NewFavoriteFolder afterwards,
 * which stays null until Execute runs. Selected browser objects that the document's browser
 * control allows in favorites are added directly, while all selected faces are gathered into one
 * face set placed in the folder. The folder is parented first and only then handed to a
 * NewFavoriteFolderTransaction for undo and redo.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Body.Objects;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class NewFavoriteFolderRequest : BaseComponentRequest
    {
        public NewFavoriteFolderRequest(FreewayDocument fwDoc, 
                                                    PathedObject targetFolder) : base(fwDoc)
        {
            mTargetFolder = targetFolder; 
            mNewFavFolder = null;
        }

        public override void Execute(ref FreewayStatus status)
        {
            mNewFavFolder = new FreewayFavorites(FreewayDocument);

            // The name field starts as string.Empty, so an unset or empty name leaves whatever
            // display name the FreewayFavorites constructor gave.
            if (mNewFavFolderName != string.Empty)
            {
                mNewFavFolder.FreewayDisplayName = mNewFavFolderName;
            }


            mNewFavFolder.IsSearchFolder = mIsSearchFolder;

            // parent target folder
            (mTargetFolder.Object as FreewayFavorites).Add(mNewFavFolder);

            // if search folder we can't really add something to the newly created search folder
            // we will only make a new search folder
            if (!mIsSearchFolder)
            {
                // is selection set not empty?
                FreewayDocument doc = FreewayDocument;
                SelectionSet selSet = doc.SelectionSet;
                List<PathedObject> faces = new List<PathedObject>();

                // Selected items that are neither browser objects nor faces are ignored.
                foreach (PathedObject itemObj in selSet)
                {
                    if (itemObj.Object is IFreewayBrowserObject)
                    {
                        // The permission check runs per item against the browser control of this
                        // document, so one selection can be only partly added.
                        bool allowed = FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc).IsAllowedInFavorites(itemObj);
                        if (allowed)
                        {
                            IFreewayBrowserObject selItem = itemObj.Object as IFreewayBrowserObject;
                            mNewFavFolder.Add(selItem);
                        }
                    }
                    else if (itemObj.Object is FreewayFace)
                    {
                        // parent faces to a new FreewayFaceSet as soon the loop is done
                        faces.Add(itemObj);
                    }
                }

                // new facesets for faces
                if (faces.Count > 0)
                {
                    // A single face set holds every selected face, e.g. three selected faces give
                    // one set with three face IDs rather than three sets.
                    FreewayFaceSet fwFaceSet = new FreewayFaceSet(FreewayDocument, mNewFavFolder);

                    foreach (PathedObject fwFaceObj in faces)
                    {
                        Entity fwFaceObjEntity = fwFaceObj.Object as Entity;
                        Face fwFace = fwFaceObjEntity as Face;
                        FreewayProviderInformationForFace fwInfo = fwFace.ProviderInformation as FreewayProviderInformationForFace;
                        // The set stores the provider's face ID, not the face object, so the face
                        // must carry FreewayProviderInformationForFace or this line throws a
                        // NullReferenceException.
                        fwFaceSet.AddFace(fwInfo.mFaceID);
                    }
                    mNewFavFolder.Add(fwFaceSet);
                }
            }

            // Built after the folder is already parented and filled, so the transaction's Redo
            // re-adds and Undo removes this same folder object.
            NewFavoriteFolderTransaction trans = new NewFavoriteFolderTransaction(FreewayDocument, mTargetFolder, mNewFavFolder);
        } // end Execute

        public FreewayFavorites NewFavoriteFolder
        {
            // Null before Execute; afterwards the folder created by the last Execute.
            get { return mNewFavFolder; }
        }

        public string NewFavoriteFolderName
        {
            // Must be set before Execute to take effect.
            set { mNewFavFolderName = value; }
        }

        public bool NewFavoriteSearchFolder
        {
            // When true, Execute skips the selection entirely and creates an empty search folder.
            set { mIsSearchFolder = value; }
        }

        private PathedObject mTargetFolder;
        private FreewayFavorites mNewFavFolder;
        private string mNewFavFolderName = string.Empty;
        private bool mIsSearchFolder;

    } // end class NewFavoriteFolderRequest
} // end namespace
