/*
 * Lets the host application open, save, import and export DWG files. The framework reaches each
 * role through the TranslatorFor properties, which hand back this same object for every role
 * except update. Open first reuses an already open document with the same file name. Otherwise it
 * reads the file's version data and either runs a file-open request for a native document,
 * splitting components that hold several solids, or builds a new document through LoadFileAsACAD.
 * Save and Export run FIFileSaveRequest and register this translator as the document's save
 * translator. Import copies a whole document into a target component through the clipboard and a
 * deep paste.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Application = Autodesk.Catalyst.Components.Framework.Objects.Application;
using Autodesk.Catalyst.Freeway.Components.ClipboardRequests;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Utils;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using System.IO;
using Autodesk.Catalyst.Freeway.UI.ComponentsCommands;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities;
using FreewayDocument_Init = Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument;
using FreewayStatusCodes_Strings = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes;
using Utility_Strings = Autodesk.Catalyst.Freeway.Translators.CoreTranslators.Properties.Resources;
using Window = Autodesk.Catalyst.Components.Framework.Objects.Window;
using Win32 = Autodesk.Catalyst.Components.Core.Win32;
using FreewayClipboard = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard.FreewayClipboard;
using Autodesk.Catalyst.Components.Model.Objects;
using ModelDocument = Autodesk.Catalyst.Components.Model.Objects.ModelDocument;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.Translators.CoreTranslators
{
    /// <summary>
    /// One instance serves every role, and each one reads the application stored in mApplication,
    /// so OnActivate must run before any open, save, import or export call.
    /// </summary>
    public class DWGTranslator :
        ITranslator,
        ITranslatorOpen,
        ITranslatorSave,
        ITranslatorImport,
        ITranslatorExport
    {

        /// <summary>
        /// Holds the host application given to OnActivate; it stays null until then.
        /// </summary>
        private Application mApplication = null;

        void ITranslator.OnActivate(IApplication application)
        {
            // The as cast leaves the field null when the host object is not the concrete
            // Application type.
            mApplication = application as Application;
        }

        void ITranslator.OnDeactivate()
        {
        }

        /// <summary>
        /// The framework uses this identifier to tell this translator apart from other translators.
        /// </summary>
        string ITranslator.UniqueIdentifier { get { return "DWG Translator"; } }
        string ITranslator.FileFilterDescription { get { return Utility_Strings.DWGFileFilterDescription; } }
        /// <summary>
        /// Only files matching this pattern are offered to this translator in file dialogs.
        /// </summary>
        string ITranslator.FileFilterExtensions { get { return "*.dwg"; } }
        TranslatorCapabilities ITranslator.Capabilities { get { return TranslatorCapabilities.FileToFile_Default; } }


        /// <summary>
        /// All four roles return this same object, so the open, save, import and export methods
        /// below share one instance and its application field.
        /// </summary>
        ITranslatorOpen ITranslator.TranslatorForOpen { get { return this; } }
        ITranslatorSave ITranslator.TranslatorForSave { get { return this; } }
        ITranslatorImport ITranslator.TranslatorForImport { get { return this; } }
        ITranslatorExport ITranslator.TranslatorForExport { get { return this; } }
        /// <summary>
        /// Returning null means this translator offers no update role.
        /// </summary>
        ITranslatorUpdate ITranslator.TranslatorForUpdate { get { return null; } }

        #region ITranslatorOpen

        /// <summary>
        /// Open options are plain defaults, and the read, write and display hooks below do nothing,
        /// so no open settings are persisted or shown.
        /// </summary>
        TranslatorOpenOptions ITranslatorOpen.CreateOpenOptions()
        {
            return new TranslatorOpenOptions();
        }
        void ITranslatorOpen.ReadOpenOptions(TranslatorOpenOptions options)
        {
        }
        void ITranslatorOpen.WriteOpenOptions(TranslatorOpenOptions options)
        {
        }
        void ITranslatorOpen.DisplayOpenOptions(TranslatorOpenOptions options)
        {
        }


        /// <summary>
        /// Results start as succeeded, and each failure branch clears the flag. Non-native files
        /// and accepted newer-version files all reach the shared LoadFileAsACAD call near the end
        /// of the method.
        /// </summary>
        TranslatorOpenResults ITranslatorOpen.Open(TranslatorOpenOptions options)
        {
            TranslatorOpenResults oTranslatorOpenResults = new TranslatorOpenResults(true);

            // Is there already a document which is redundant?
            foreach (var oDocument in mApplication.Documents)
            {
                var fDocument = oDocument as FreewayDocument_Init;
                if (fDocument != null)
                {
                    // The database name of each open document is compared with the requested path,
                    // ignoring case.
                    string sFileName = fDocument.ExternalDatabaseInfo.GetDatabaseName();
                    if (string.Compare(sFileName, options.FileName, true) == 0)
                    {
                        // A visible open only brings the existing document forward and adds
                        // nothing to the results. A hidden open returns the existing document in
                        // the results, and no new copy is loaded either way.
                        if (options.OpenVisibly)
                        {
                            fDocument.Activate();
                        }
                        else
                        {
                            oTranslatorOpenResults.Documents.Add(fDocument);
                        }

                        return oTranslatorOpenResults;
                    }
                }
            }

            // Check whether the file is locked by other apps.
            bool bLockedByOtherApps = FIDwgUtil.IsLockedByOtherApps(options.FileName);

            // The current document is kept so that the failure and decline branches can make it
            // active again after its database has been deactivated just below.
            FreewayDocument_Init oCurrentDocument = mApplication.ActiveDocument as FreewayDocument_Init;
            // The active database is deactivated before the new file is read. The failure branches
            // restore it through SetActiveDatabase, SetDefaultHistoryStream and
            // ActivateTaggingManagerDocument.
            FIDwgUtil.DeactivateCurrentDatabase();
            string sAppName = mApplication.ApplicationInformation.Name;

            // Document versions start at -1 and file versions at 0 until the two FIDwgUtil calls
            // below fill them in.
            var nDocVersion = -1;
            var nDocMaintenanceVersion = -1;
            int nFileVersion = 0;
            int nFileMaintenanceVersion = 0;
            int nFusionFileFormatVersion = 0;
            int nFusionFileFormatMaintenanceVersion = 0;

            // These values are the DWG format level the running code supports. A file whose format
            // version is above nCurDwgVersion is refused further down.
            int nCurDwgVersion = FIDwgUtil.GetCurrentDwgVersion();
            int nCurDwgMaintVersion = FIDwgUtil.GetCurrentMaintenanceVersion();

            // Name tagging is suspended before any document content is created by the load.
            FITagUtil.SuspendNameTagging();

            Guid fileGuid = Guid.Empty;
            // Fills the file's version, maintenance version, format versions and the GUID of the
            // document kind that wrote it. The document version read next is looked up for that
            // GUID.
            FIDwgUtil.GetFileVersion(options.FileName, ref nFileVersion, ref nFileMaintenanceVersion, ref nFusionFileFormatVersion, ref nFusionFileFormatMaintenanceVersion, ref fileGuid);
            FIDwgUtil.GetCurrentDocumentVersion(ref nDocVersion, ref nDocMaintenanceVersion, fileGuid);

            bool bRightFileVersion = true;
            bool bSkipAppAttrib = false;

            // An explicit AsAcadDWG request skips every version check. Its last argument of false
            // keeps the plain file name as the display name and does not mark the document as
            // created from a DWG.
            if (options.OpenFlags == TranslatorOpenFlags.AsAcadDWG)
            {
                FreewayDocument_Init fDocument = null;
                fDocument = LoadFileAsACAD(options, bLockedByOtherApps, bSkipAppAttrib, options.OpenVisibly, false);
                if (fDocument == null)
                {
                    oTranslatorOpenResults.Succeeded = false;
                }
                else
                    oTranslatorOpenResults.Documents.Add(fDocument);

                return oTranslatorOpenResults;
            }
            else if (fileGuid == FreewayDocument_Init.FusionDocumentGuid || fileGuid == FreewayDocument_Init.PolarisDocumentGuid)
            {
                // The native path needs a format version the runtime supports and a file version
                // no newer than the document version. For example, with a document version of 5.2,
                // a file of 4.9 or 5.1 is opened directly, and a file of 5.3 reaches the
                // newer-version prompt below.
                if (nFusionFileFormatVersion <= nCurDwgVersion && nFileVersion <= nDocVersion)
                {
                    bool bActivateDocument = (nFileVersion == nDocVersion && nFileMaintenanceVersion <= nDocMaintenanceVersion) || nFileVersion < nDocVersion;

                    if (bActivateDocument)
                    {
                        // Opens the file as a native document, collected into the application's
                        // document list and shown according to OpenVisibly.
                        FIFileOpenRequest request = new FIFileOpenRequest(mApplication.Documents, options.FileName, fileGuid, options.OpenVisibly);

                        FreewayStatus stat = new FreewayStatus();
                        request.Execute(out stat);

                        if (!stat.IsOK())
                        {
                            // On failure, the message combines the file name with the top status
                            // string from the request.
                            string smsg = string.Format(Utility_Strings.FailToLoadFile, options.FileName);
                            smsg += "\n" + stat.TopStatusString();
                            System.Windows.Forms.MessageBox.Show(mApplication.MDIParent.Window, smsg, sAppName,
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }

                        oTranslatorOpenResults.Succeeded = stat.IsOK();

                        if (oTranslatorOpenResults.Succeeded)
                        {
                            // Splits every component that holds more than one solid body, so that
                            // each solid ends up alone in a new child component. For example, a
                            // component with three solids gets three children, each named after
                            // the body it holds.
                            var fDocument = request.GetFreewayDocument();
                            FreewayComponentInstance rootcomp = fDocument.Sheet3D.Model.ComponentInstance as FreewayComponentInstance;
                            var rootPath = new FreewayOccurrencePath();
                            List<FreewayOccurrencePath> allPath = new List<FreewayOccurrencePath>();
                            // Gathers the occurrence path of every component instance under the
                            // root, so nested components are handled as well as top-level ones.
                            Autodesk.Catalyst.Freeway.Components.ComponentUtility.ComponentUtil.RecursivelyCollectAllInstances(rootcomp, rootPath, allPath);
                            foreach (var pathObj in allPath)
                            {
                                var parentNode = pathObj.LeafFreewayComponent;

                                // Bodies that are not solid stay in place and are never counted. A
                                // component with one solid and several other bodies is left
                                // unchanged.
                                if (parentNode.Bodies.Count > 1)
                                {
                                    List<FreewayBody> solidBodies = new List<FreewayBody>();
                                    foreach (FreewayBody body in parentNode.Bodies)
                                    {
                                        if (body.IsSolid())
                                            solidBodies.Add(body);
                                    }


                                    if (solidBodies.Count > 1)
                                    {
                                        foreach (var body in solidBodies)
                                        {
                                            // Creates an empty child component under the current
                                            // occurrence, named after the solid that will move
                                            // into it.
                                            var subComponentRequest = new Autodesk.Catalyst.Freeway.Components.ComponentRequests.NewComponentRequest(fDocument, pathObj);
                                            subComponentRequest.ComponentName = body.FreewayName;

                                            fDocument.ProcessChangeRequest(subComponentRequest, ref stat);

                                            var subComponentInstance = (FreewayComponentInstance)subComponentRequest.CreatedComponentInstance;

                                            // The paste target is the parent's occurrence path
                                            // extended by the new child instance.
                                            FreewayOccurrencePath pasteIntoNode = new FreewayOccurrencePath(pathObj);
                                            pasteIntoNode.Push(subComponentInstance);

                                            // Addresses the solid through its owner: the
                                            // occurrence path, then the parent's Bodies
                                            // collection, then the body itself.
                                            Autodesk.Catalyst.Components.Core.Utility.PathedObject subComponentBodyContainer = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(pathObj);
                                            subComponentBodyContainer.Push(parentNode.Bodies);
                                            subComponentBodyContainer.Push(body);

                                            List<Autodesk.Catalyst.Components.Core.Utility.PathedObject> destinationBodies = new List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();
                                            destinationBodies.Add(subComponentBodyContainer);

                                            // Cutting places the solid on the clipboard, and the
                                            // deep paste then drops it below the new child
                                            // instance.
                                            CutObjectsRequest req = new CutObjectsRequest(fDocument, destinationBodies, false);

                                            fDocument.ProcessChangeRequest(req, ref stat);

                                            DeepPasteBodiesRequest req1 = new DeepPasteBodiesRequest(fDocument, pasteIntoNode, BrowserUtil.DropPointPosition.Below);

                                            fDocument.ProcessChangeRequest(req1, ref stat);

                                            // After the paste, the original body is deleted from
                                            // the parent by its tag, so the solid exists only in
                                            // the child.
                                            FIDeleteBodyRequest delete = new FIDeleteBodyRequest(fDocument, parentNode);
                                            delete.AddBody(body.Tag, body);
                                            fDocument.ProcessChangeRequest(delete, ref stat);

                                            // The clipboard is emptied after each solid, so the
                                            // next cut and paste starts with only its own body.
                                            mApplication.Clipboard.Clear();
                                        }

                                        // Undo history is truncated once a component's solids have
                                        // all been moved, so the user cannot step back into the
                                        // half-split states.
                                        mApplication.TransactionManager.TruncateUndo();
                                    }
                                }
                            }

                            // Registering this translator as the save translator routes later
                            // saves of the document through ITranslatorSave.Save.
                            fDocument.Storage.TranslatorForSave = this;

                            oTranslatorOpenResults.Documents.Add(fDocument);

                            fDocument.IsLockedByOtherApp = bLockedByOtherApps;

                            // The display name comes from the file name, but a non-empty
                            // DocDisplayName stored in the document takes precedence over it.
                            fDocument.SetDisplayNameFromFileName(options.FileName);
                            if (!string.IsNullOrEmpty(fDocument.DocDisplayName) && fDocument.DisplayName != fDocument.DocDisplayName)
                            {
                                fDocument.DisplayName = fDocument.DocDisplayName;
                            }

                            // Listeners receive a document-modified event with After timing once
                            // the new document is fully set up.
                            var eventCtx = new Autodesk.Catalyst.Components.Framework.Events.DocumentEventContext(mApplication, this, mApplication.ActiveDocument, Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After);
                            mApplication.EventManager.DocumentEvents.FireDocumentModified(eventCtx);
                        }
                        else if (oCurrentDocument != null)
                        {
                            // On failure, the previous document is made active again and its
                            // database, history stream and tagging manager are restored, undoing
                            // the earlier deactivation.
                            if (oCurrentDocument != mApplication.ActiveDocument)
                            {
                                oCurrentDocument.Activate();
                            }

                            oCurrentDocument.ExternalDatabaseInfo.SetActiveDatabase();
                            oCurrentDocument.ExternalDatabaseInfo.SetDefaultHistoryStream();
                            FITagUtil.ActivateTaggingManagerDocument(oCurrentDocument.Cookie);
                        }

                        return oTranslatorOpenResults;
                    }
                    else if (nFileVersion == nDocVersion && nFileMaintenanceVersion > nDocMaintenanceVersion)
                    {
                        DialogResult usrRes = MessageBox.Show(FreewayStatusCodes_Strings.FWY_INFO_FILE_OPEN_NEWER_VERSION_ENQUIRY, sAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        // Declining clears bRightFileVersion, so the shared load below is skipped
                        // and the result stays failed.
                        if (usrRes != DialogResult.Yes)
                        {
                            bRightFileVersion = false;

                            if (oCurrentDocument != null)
                            {
                                oCurrentDocument.Activate();
                            }

                            oTranslatorOpenResults.Succeeded = false;
                        }

                        // Set whether or not the user accepted. It only takes effect when the load
                        // below runs, which happens only on acceptance.
                        bSkipAppAttrib = true;
                    }
                }
                else if (nFusionFileFormatVersion <= nCurDwgVersion)
                {
                    DialogResult usrRes = MessageBox.Show(FreewayStatusCodes_Strings.FWY_INFO_FILE_OPEN_NEWER_VERSION_ENQUIRY, sAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (usrRes != DialogResult.Yes)
                    {
                        oTranslatorOpenResults.Succeeded = false;
                        if (oCurrentDocument != null)
                        {
                            oCurrentDocument.Activate();
                        }
                        return oTranslatorOpenResults;
                    }

                    bSkipAppAttrib = true;
                }
                else
                {
                    // A format version beyond what the runtime supports cannot be opened at all,
                    // so the user is told and the previous document is reactivated.
                    MessageBox.Show(FreewayStatusCodes_Strings.FWY_INFO_FILE_NO_OPEN_NEWER_VERSION, sAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    oTranslatorOpenResults.Succeeded = false;

                    if (oCurrentDocument != null)
                    {
                        oCurrentDocument.Activate();
                    }
                    return oTranslatorOpenResults;
                }
            }

            // Reached for files from other writers, for AsAcadDWG-free opens of unknown GUIDs, and
            // for newer-version files the user accepted.
            FreewayDocument_Init oFusionDocument = null;
            if (bRightFileVersion)
            {
                // Load the native DWG file as an AutoCAD DWG file.
                if (!IsFromAddin && !options.IsRunAutomation)
                {
                    string strAppName = mApplication.ApplicationInformation.Name;
                    string resFormString = string.Format(Utility_Strings.OpenNonFusionFile, options.FileName);
                    MessageBox.Show(mApplication.MDIParent.Window, resFormString, strAppName, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }

                // The default bOpeningNativeDWG of true gives the new document a derived display
                // name and marks it as created from a DWG.
                if ((oFusionDocument = LoadFileAsACAD(options, bLockedByOtherApps, bSkipAppAttrib, options.OpenVisibly)) == null)
                {
                    oTranslatorOpenResults.Succeeded = false;
                }
                else
                {
                    oTranslatorOpenResults.Documents.Add(oFusionDocument);
                }
            }

            return oTranslatorOpenResults;
        }
        #endregion ITranslatorOpen

        #region ITranslatorSave
        TranslatorSaveOptions ITranslatorSave.CreateSaveOptions()
        {
            return new TranslatorSaveOptions();
        }
        void ITranslatorSave.ReadSaveOptions(
            TranslatorSaveOptions options)
        {
        }
        void ITranslatorSave.WriteSaveOptions(
            TranslatorSaveOptions options)
        {
        }
        void ITranslatorSave.DisplaySaveOptions(
            TranslatorSaveOptions options)
        {
        }
        /// <summary>
        /// Saves only a document that is a Freeway document with unsaved changes. In every other
        /// case nothing is written and the result reflects a fresh, unused status object.
        /// </summary>
        TranslatorSaveResults ITranslatorSave.Save(TranslatorSaveOptions options)
        {

            var oDocument = options.Document as FreewayDocument_Init;
            var oStatus = new FreewayStatus();
            if ((oDocument != null) && (oDocument.IsDirty()))
            {
                if (oDocument != null)
                {
                    FIFileSaveRequest oRequest = new FIFileSaveRequest(
                        oDocument,
                         options.FileName);
                    oRequest.Execute(out oStatus);
                    if (oStatus.IsOK())
                    {
                        // After a good save, the document is marked clean, bound to this
                        // translator for later saves, stripped of its redo entries, and a
                        // Saved-timing event is fired.
                        oDocument.ClearDirty();
                        oDocument.Storage.TranslatorForSave = this;

                        mApplication.TransactionManager.RedoItems.RemoveTransactions(oDocument);

                        var document_event_ctx = new Autodesk.Catalyst.Components.Framework.Events.DocumentEventContext(mApplication, oDocument, oDocument, Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.Saved);

                        mApplication.EventManager.DocumentEvents.FireDocumentModified(document_event_ctx);
                    }
                    else
                    {
                        // A failed save leaves the dirty flag set and shows the status as an error
                        // glyph on the document.
                        oDocument.ShowErrorGlyph(oStatus);
                    }
                }
            }
            return new TranslatorSaveResults(oStatus.IsOK());
        }
        #endregion ITranslatorSave

        #region ITranslatorImport
        /// <summary>
        /// Import options are plain defaults, and the read, write and display hooks below do
        /// nothing.
        /// </summary>
        TranslatorImportOptions ITranslatorImport.CreateImportOptions()
        {
            return new TranslatorImportOptions();
        }
        void ITranslatorImport.ReadImportOptions(TranslatorImportOptions options)
        {
        }
        void ITranslatorImport.WriteImportOptions(TranslatorImportOptions options)
        {
        }
        void ITranslatorImport.DisplayImportOptions(TranslatorImportOptions options)
        {
        }
        TranslatorImportResults ITranslatorImport.Import(
            TranslatorImportOptions options)
        {
            // The current cursor is stored so it can be put back after the animated cursor shown
            // during the copy.
            System.Windows.Forms.Cursor oCursor = mApplication.ActiveDocument.MDIChild.Cursor;
            AnimatedCursor.SetCursor(mApplication.ActiveDocument);

            TranslatorImportResults oTranslatorImportResults = ImportNativeDocument(options);

            mApplication.ActiveDocument.MDIChild.Cursor = oCursor;
            return oTranslatorImportResults;
        }

        #endregion ITranslatorImport

        #region private static method

        /// <summary>
        /// Copies the top component of DocumentToImport into TargetComponentNode of the target
        /// document. The options must be FusionTranslatorImportOptions, because the document to
        /// import and the target node are read from that type.
        /// </summary>
        public static TranslatorImportResults ImportNativeDocument(TranslatorImportOptions options)
        {
            var importOptions = options as FusionTranslatorImportOptions;
            var targetTopDocument = options.Target as FreewayDocument_Init;
            FreewayDocument_Init docToImport = importOptions.DocumentToImport;
            if (docToImport != null)
            {
                // The target's database, history stream and tagging manager are made active so
                // that the paste writes into the target document.
                targetTopDocument.ExternalDatabaseInfo.SetActiveDatabase();
                targetTopDocument.ExternalDatabaseInfo.SetDefaultHistoryStream();
                FITagUtil.ActivateTaggingManagerDocument(targetTopDocument.Cookie);
                // The application clipboard is filled directly: the imported document is its
                // source, and the top component of that document's browser tree is its only seed
                // object.
                var clipboard = Autodesk.Catalyst.Components.Framework.Objects.Application.ApplicationInstance.Clipboard as FreewayClipboard;
                clipboard.SourceDocument = docToImport;
                clipboard.SeedObjects = new List<Autodesk.Catalyst.Components.Core.Utility.PathedObject>();
                var insertPath = new Autodesk.Catalyst.Components.Core.Utility.PathedObject(importOptions.TargetComponentNode);
                clipboard.SeedObjects.Add(Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(docToImport).AssemblyTree.TopComponent.MakePathedObject());

                var status = new FreewayStatus();
                var copyRequest = new DeepPasteComponentInstancesRequest(
                    targetTopDocument,
                    insertPath,
                    true
                    );
                targetTopDocument.ProcessChangeRequest(copyRequest, ref status);
                // Clean out the clipboard of memories of the DWG
                clipboard.Clear();
                //adjust references
                if (copyRequest.PastedClonedObjects != null && copyRequest.PastedClonedObjects.Count > 0)
                {
                    var resultObjects = copyRequest.PastedClonedObjects;
                    var rootInstance = resultObjects[0] as ComponentInstance;
                    // The first pasted object is treated as the root instance, and insertPath is
                    // extended with it so the path runs from the target root down to the pasted
                    // instance.
                    insertPath.Push(resultObjects[0] as ComponentInstance);
                    var rootPath = new FreewayOccurrencePath(insertPath);
                    //calculate suppath world transform, because the copied transform is fresh transform, does not include its parent assemby transform
                    var finalTransform = rootInstance.ChildToParentTransform;
                    foreach (var subObj in rootPath.ToArray())
                    {
                        if (subObj is ComponentInstance && subObj != rootInstance)
                        {
                            var instance = subObj as ComponentInstance;
                            var trans = instance.ChildToParentTransform;
                            finalTransform *= trans;
                        }
                    }
                    //must do this, because copied instance's parent is null, insert point is another component
                    copyRequest.UpdateBlockTransformOfPastedInstance(rootInstance, finalTransform);

                    // Succeeds with the pasted root instance as the imported component.
                    return new TranslatorImportResults(true, copyRequest.PastedClonedObjects[0] as global::Autodesk.Catalyst.Components.Interfaces.Framework.IComponentInstance);
                }
            }

            // Also reports success, but with no component, when there was nothing to import or
            // nothing was pasted.
            return new TranslatorImportResults(true, null);
        }
        #endregion private static method

        #region ITranslatorExport
        /// <summary>
        /// Export options are plain defaults, and the read, write and display hooks below do
        /// nothing.
        /// </summary>
        Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorExportOptions ITranslatorExport.CreateExportOptions()
        {
            return new TranslatorExportOptions();
        }

        void ITranslatorExport.ReadExportOptions(Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorExportOptions options)
        {

        }

        void ITranslatorExport.WriteExportOptions(Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorExportOptions options)
        {

        }

        void ITranslatorExport.DisplayExportOptions(Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorExportOptions options)
        {

        }

        /// <summary>
        /// Writes the document to options.FileName, possibly shortening the name first. The result
        /// depends only on whether the document's storage has a file name afterwards.
        /// </summary>
        TranslatorExportResults ITranslatorExport.Export(Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorExportOptions options)
        {

            var oDocument = options.Document as FreewayDocument_Init;
            var oStatus = new FreewayStatus();

            if (oDocument != null)
            {
                // Names longer than 258 characters are shortened from the end of the stem, keeping
                // the extension. For example, a 265-character path loses the last 7 characters
                // before its extension.
                int nExtraChars = options.FileName.Length - 258; // this should be 256 but the old code uses 258
                if (nExtraChars > 0)
                {
                    // Backslashes are normalised first so that LastIndexOf('\\') finds the last
                    // folder separator even in forward-slash paths.
                    options.FileName = options.FileName.Replace('/', '\\');
                    String pureFilename = options.FileName.Substring(options.FileName.LastIndexOf('\\') + 1);
                    String filenameWithoutExt = options.FileName.Substring(0, options.FileName.LastIndexOf('.'));
                    String ext = options.FileName.Substring(options.FileName.LastIndexOf('.'));
                    // The trim is applied only when the bare file name is longer than the excess.
                    // Otherwise the over-long name is kept unchanged.
                    if (pureFilename.Length - nExtraChars > 0)
                    {
                        filenameWithoutExt = filenameWithoutExt.Remove(filenameWithoutExt.Length - nExtraChars);
                        options.FileName = filenameWithoutExt + ext;
                    }
                }

                oDocument.SetDisplayNameFromFileName(options.FileName);

                var fileInfo = new FileInfo(options.FileName);
                // DocDisplayName is the file name without its extension; for example, part.dwg
                // becomes part.
                oDocument.DocDisplayName = fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);

                // The SaveAs export flag is passed on to the save request.
                bool isSaveAs = options.ExportFlags.HasFlag(TranslatorExportFlags.SaveAs);

                FIFileSaveRequest oRequest = new FIFileSaveRequest(
                    oDocument,
                     options.FileName, isSaveAs);
                oRequest.Execute(out oStatus);

                if (!oStatus.IsOK())
                {
                    oDocument.ShowErrorGlyph(oStatus);
                    return new TranslatorExportResults(false);
                }

                // After a successful write, redo entries for the document are dropped, an
                // object-modified event is fired for the root component, and the document is
                // redrawn.
                mApplication.TransactionManager.RedoItems.RemoveTransactions(oDocument);

                PlugIns.Events.ObjectEvents.FireObjectModifiedEvent(
                    oDocument, oDocument.RootComponent, null);

                oDocument.Draw();

                //set file to current dwg
                options.FileName = oDocument.Storage.Filename;
                // The storage file name is written back into the options, and this translator
                // becomes the save translator for later saves.
                oDocument.Storage.TranslatorForSave = this;
            }

            return new TranslatorExportResults(oDocument.Storage.Filename != string.Empty);
        }
        #endregion ITranslatorExport

        #region Private Members

        /// <summary>
        /// True when the command line manager reports a non-empty external application name. Open
        /// uses this to skip its notice, and the DWG loader receives it as well.
        /// </summary>
        private bool IsFromAddin
        {
            get
            {
                var commandLineMgr = mApplication.CommandLineManager as FreewayCommandLineManager;
                string addinName = commandLineMgr.ExternalApplicationName;
                return addinName != string.Empty;
            }
        }
        /// <summary>
        /// Creates a new document, loads the DWG file into it, and returns it. On failure it
        /// returns null after closing the new document's window and telling the user.
        /// </summary>
        private FreewayDocument_Init LoadFileAsACAD
        (
            TranslatorOpenOptions options,
            bool bLockedByOtherApps,
            bool bSkipAppAttrib = false,
            bool bVisible = true,
            bool bOpeningNativeDWG = true
        )
        {
            // Create a new document.
            FreewayDocument_Init oDocument = null;

            // The new document is added to the application's list straight away and is shown only
            // when bVisible is set.
            oDocument = mApplication.Documents.Add(Globals.RegisteredTypes.FreewayDocument, bVisible) as FreewayDocument_Init;
            oDocument.IsLockedByOtherApp = bLockedByOtherApps;

            if (bOpeningNativeDWG)
            {
                var filenamePostFix = Utility_Strings.FileNamePostfix;
                string sFusionPostFix = "Fusion" + filenamePostFix;

                // Drops the last four characters, which are taken to be the .dwg extension, to get
                // the stem.
                string pureFilename = options.FileName.Remove(options.FileName.Length - 4);

                // Counts how far the stem plus sFusionPostFix plus .dwg would go past 258
                // characters. For example, a 250-character stem with a 10-character postfix gives
                // 250 + 10 + 4 - 258 = 6 characters to cut from the stem.
                int nExtraChars = pureFilename.Length + sFusionPostFix.Length + 4 - 258; // this should be 256 but the old code uses 258
                bool tooLongSaveToDesktop = false;
                if (nExtraChars > 0)
                {
                    pureFilename = pureFilename.Replace('/', '\\');
                    String filename = pureFilename.Substring(pureFilename.LastIndexOf('\\') + 1);

                    // When the bare file name is too short to absorb the cut, the derived name is
                    // dropped and the document is named after the original file instead.
                    if (filename.Length - nExtraChars > 0)
                    {
                        pureFilename = pureFilename.Remove(pureFilename.Length - nExtraChars);
                    }
                    else
                    {
                        tooLongSaveToDesktop = true;
                    }
                }

                if (tooLongSaveToDesktop)
                {
                    oDocument.SetDisplayNameFromFileName(options.FileName);
                }
                else
                {
                    pureFilename = pureFilename + sFusionPostFix + ".dwg";

                    oDocument.SetDisplayNameFromFileName(pureFilename);
                }

                // Only documents given the derived name are marked as created from a DWG; explicit
                // AsAcadDWG opens skip this flag.
                oDocument.IsInInitStatusCreatedFromAcadDwg = true;
            }
            else
            {
                oDocument.SetDisplayNameFromFileName(options.FileName);
            }

            // Load the files
            ITranslationSupport pTranslationSupport = oDocument;
            // The load runs between BeginTranslation and EndTranslation on the document's
            // translation support.
            pTranslationSupport.BeginTranslation(options);

            FreewayStatus ptrStat = new FreewayStatus();
            // The load counts as failed if LoadDWG returns false or its status is not OK.
            // bSkipAppAttrib and IsFromAddin are passed straight through.
            bool rval = FIRealDwg.LoadDWG(oDocument, options.FileName, bSkipAppAttrib, out ptrStat, IsFromAddin);

            pTranslationSupport.EndTranslation();

            // Activate the new document.
            if (bVisible)
            {
                oDocument.Activate();
            }

            string appName = mApplication.ApplicationInformation.Name;

            if ((!ptrStat.IsOK()) || !rval)
            {
                IntPtr hParentWnd = IntPtr.Zero;
                // On failure, WM_CLOSE is posted to the parent of the model window's client
                // window. PostMessage queues the close instead of running it immediately, and the
                // error message follows.
                hParentWnd = Win32.User32.GetParent(oDocument.DefaultModelWindow.ClientWindow.Handle);
                if (IntPtr.Zero != hParentWnd)
                {
                    Win32.User32.PostMessage(hParentWnd, (uint)Win32.Constants.WM.CLOSE, 0, 0);
                }

                string msg = string.Format(Utility_Strings.FailToLoadFile, options.FileName);
                msg += "\n" + ptrStat.TopStatusString();
                System.Windows.Forms.MessageBox.Show(
                    mApplication.MDIParent.Window, msg, appName,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return null;
            }

            // Only visible documents have their camera fitted, get this translator as their save
            // translator, and fire the modified event. A hidden load returns the document without
            // these steps.
            if (bVisible)
            {
                oDocument.ActiveModelSheet.ActiveCamera.Fit();

                //set file to current dwg
                oDocument.Storage.TranslatorForSave = this;

                var doc_event_ctx = new Autodesk.Catalyst.Components.Framework.Events.DocumentEventContext(mApplication, this, oDocument, Autodesk.Catalyst.Components.Interfaces.Framework.Events.EventContextTiming.After);
                mApplication.EventManager.DocumentEvents.FireDocumentModified(doc_event_ctx);

                // A load that found no 3D geometry still succeeds, and the user is told through an
                // informational message.
                if (ptrStat.StatusString().Contains(FreewayStatusCodes_Strings.FWY_INFO_NO_3D_DATA))
                {
                    System.Windows.Forms.MessageBox.Show(
                        mApplication.MDIParent.Window, FreewayStatusCodes_Strings.FWY_INFO_NO_3D_DATA,
                        appName,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);
                }
            }

            return oDocument;
        }
        #endregion Private Members
    }
}
