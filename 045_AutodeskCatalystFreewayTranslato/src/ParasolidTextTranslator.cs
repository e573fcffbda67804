/*
 * Connects a Parasolid text file format to the host's translator framework, so one object serves
 * open, import, save and export. Activation stores the application, which Open and Import need,
 * while Save and Export work from the document passed in their options. Each operation builds an
 * FIParasolidImportRequest or FIParasolidExportRequest and hands it to the document's
 * ProcessChangeRequest. An animated cursor is shown while this happens and the saved cursor is put
 * back afterwards. The option hooks are empty, so only default options plus caller-set values such
 * as FileName reach the requests.
 */
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIDynamicRequests;
using Autodesk.Catalyst.Freeway.Components.FITranslatorRequests;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Cursor = System.Windows.Forms.Cursor;

namespace Autodesk.Catalyst.Freeway.Translators.Parasolid
{
    public class ParasolidTextTranslator : ITranslator, ITranslatorOpen, ITranslatorSave, ITranslatorImport, ITranslatorExport
    {
        #region ITranslator Members

        /// <summary>
        /// Set by OnActivate. It stays null when the activating object is not an Application, and
        /// then Open and Import skip all work and just report success.
        /// </summary>
        private Application mApplication = null;

        void ITranslator.OnActivate(IApplication application)
        {
            mApplication = application as Application;
        }

        void ITranslator.OnDeactivate()
        {
        }

        /// <summary>
        /// Returned as a fixed literal rather than read from the resources, unlike the filter
        /// description and extensions below.
        /// </summary>
        string ITranslator.UniqueIdentifier
        {
            get { return "ParasolidTextTranslator"; }
        }

        string ITranslator.FileFilterDescription
        {
            get { return Properties.Resources.ParasolidTextFileFilterDescription; }
        }

        string ITranslator.FileFilterExtensions
        {
            get { return Properties.Resources.ParasolidTextFileFilterExtensions; }
        }

        /// <summary>
        /// Advertises the four operations whose TranslatorFor* getters return this. Update is not
        /// included, matching TranslatorForUpdate returning null.
        /// </summary>
        TranslatorCapabilities ITranslator.Capabilities
        {
            get
            {
                return TranslatorCapabilities.Open | TranslatorCapabilities.Import | TranslatorCapabilities.Save | TranslatorCapabilities.Export;
            }
        }

        ITranslatorOpen ITranslator.TranslatorForOpen
        {
            get { return this; }
        }

        ITranslatorSave ITranslator.TranslatorForSave
        {
            get { return this; }
        }

        ITranslatorImport ITranslator.TranslatorForImport
        {
            get { return this; }
        }

        ITranslatorExport ITranslator.TranslatorForExport
        {
            get { return this; }
        }

        ITranslatorUpdate ITranslator.TranslatorForUpdate
        {
            get { return null; }
        }

        #endregion

        #region ITranslatorOpen Members
        
        /// <summary>
        /// Returns plain default options; Read, Write and Display below do nothing, so no persisted
        /// or user-edited settings are applied.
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
        /// Loads the file into a newly added document rather than the active one. The result is
        /// created as success up front and is returned unchanged on every path.
        /// </summary>
        TranslatorOpenResults ITranslatorOpen.Open(TranslatorOpenOptions options)
        {
            TranslatorOpenResults results = new TranslatorOpenResults(true);

            // Runs before the new document exists, and also runs when mApplication is null.
            FIDwgUtil.DeactivateCurrentDatabase();

            FreewayDocument currentDocument = null;

            if (mApplication != null)
            {
                // The new document's 3D root component definition becomes the import target a few
                // lines below.
                currentDocument = mApplication.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument) as FreewayDocument;

                ITranslationSupport translationSupport = currentDocument as ITranslationSupport;

                translationSupport.BeginTranslation(options);

                FreewayComponent targetComponent = currentDocument.Sheet3D.Model.ComponentDefinition as FreewayComponent;

                // Saved so that the animated cursor set next can be restored afterwards.
                Cursor savedCursor = currentDocument.MDIChild.Cursor;

                AnimatedCursor.SetCursor(currentDocument);

                // Passes false as the last argument, where Import passes true. The target here is
                // the root component of the fresh document.
                FIParasolidImportRequest importParasolidRequest = new FIParasolidImportRequest(currentDocument, targetComponent, options.FileName,  false);

                // The cursor is restored and EndTranslation called before the request is
                // processed, so neither brackets the actual ProcessChangeRequest call here.
                currentDocument.MDIChild.Cursor = savedCursor;

                translationSupport.EndTranslation();

                FreewayStatus status = new FreewayStatus();

                // The import runs through the document's change-request mechanism. The status
                // filled in by reference does not affect the returned results.
                currentDocument.ProcessChangeRequest(importParasolidRequest, ref status);

                // Fits the active camera between BeginTransition and EndTransition once the
                // imported geometry is in the model.
                currentDocument.ActiveModelSheet.ActiveCamera.BeginTransition();
                currentDocument.ActiveModelSheet.ActiveCamera.Fit();
                currentDocument.ActiveModelSheet.ActiveCamera.EndTransition();

                mApplication.TransactionManager.TruncateUndo();
            }

            return results;
        }

        #endregion

        #region ITranslatorImport Members
        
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

        /// <summary>
        /// Inserts the file's contents into the active document and returns the inserted component
        /// instance.
        /// </summary>
        TranslatorImportResults ITranslatorImport.Import(TranslatorImportOptions options)
        {
            TranslatorImportResults results = new TranslatorImportResults(true);

            FreewayDocument currentDocument = null;

            if (mApplication != null)
            {
                currentDocument = mApplication.ActiveDocument as FreewayDocument;

                ITranslationSupport translationSupport = currentDocument as ITranslationSupport;
                
                translationSupport.BeginTranslation(options);

                // Read from the active document, which is the same object held in currentDocument.
                Freeway3DCreationContext cc = (mApplication.ActiveDocument as FreewayDocument).Sheet3D.Freeway3DCreationContext;

                FreewayComponent targetComponent = (currentDocument.Sheet3D.Model.ComponentDefinition as FreewayComponent);

                Cursor savedCursor = currentDocument.MDIChild.Cursor;

                AnimatedCursor.SetCursor(currentDocument);

                FreewayStatus status = new FreewayStatus();

                // Targets the creation context's active component, not the root component fetched
                // just above, and passes true as the last argument.
                FIParasolidImportRequest importParasolidRequest = new FIParasolidImportRequest(currentDocument, cc.ActiveComponent, options.FileName, true);

                // Hands the caller's target node to the request before it is processed.
                importParasolidRequest.SetTargetComponentNode(options.TargetComponentNode);
                
                // Unlike Open, the request is processed before the cursor is restored and before
                // EndTranslation, so both bracket the whole import.
                currentDocument.ProcessChangeRequest(importParasolidRequest, ref status);

                currentDocument.MDIChild.Cursor = savedCursor;

                translationSupport.EndTranslation();

                // The success result carries the instance reported by the request. The earlier
                // results object is returned only when mApplication is null.
                return new TranslatorImportResults(true, importParasolidRequest.GetInsertedComponentInstance());
            }

            return results;
        }

        #endregion

        #region ITranslatorSave Members
        
        TranslatorSaveOptions ITranslatorSave.CreateSaveOptions()
        {
            return new TranslatorSaveOptions();
        }

        void ITranslatorSave.ReadSaveOptions(TranslatorSaveOptions options)
        {
        }

        void ITranslatorSave.WriteSaveOptions(TranslatorSaveOptions options)
        {
        }

        void ITranslatorSave.DisplaySaveOptions(TranslatorSaveOptions options)
        {
        }

        /// <summary>
        /// Writes the document named in options without creating a document or calling
        /// Begin/EndTranslation. It reports success on every path, including when options.Document
        /// is not a FreewayDocument.
        /// </summary>
        TranslatorSaveResults ITranslatorSave.Save(TranslatorSaveOptions options)
        {
            TranslatorSaveResults results = new TranslatorSaveResults(true);

            FreewayDocument currentDocument = options.Document as FreewayDocument;

            if (currentDocument != null)
            {
                ComponentDefinition componentDefinition = currentDocument.Sheet3D.Model.ComponentDefinition as FreewayComponent;

                FreewayComponent targetComponent = currentDocument.Sheet3D.Model.ComponentDefinition as FreewayComponent;

                BodyCollection bodies = componentDefinition.Bodies;

                Cursor savedCursor = currentDocument.MDIChild.Cursor;

                AnimatedCursor.SetCursor(currentDocument);

                // Exports the 3D sheet's root component definition to options.FileName.
                FIParasolidExportRequest exportParasolidRequest = new FIParasolidExportRequest(currentDocument, targetComponent, options.FileName);
                FreewayStatus status = new FreewayStatus();

                // The status set by the request does not change the returned results.
                currentDocument.ProcessChangeRequest(exportParasolidRequest, ref status);

                currentDocument.MDIChild.Cursor = savedCursor;
            }

            return results;
        }

        #endregion

        #region ITranslatorExport Members
        
        TranslatorExportOptions ITranslatorExport.CreateExportOptions()
        {
            return new TranslatorExportOptions();
        }

        void ITranslatorExport.ReadExportOptions(TranslatorExportOptions options)
        {
        }

        void ITranslatorExport.WriteExportOptions(TranslatorExportOptions options)
        {
        }

        void ITranslatorExport.DisplayExportOptions(TranslatorExportOptions options)
        {
        }

        /// <summary>
        /// Works like Save, except that the document's display name is first updated from the
        /// target file name.
        /// </summary>
        TranslatorExportResults ITranslatorExport.Export(TranslatorExportOptions options)
        {
            FreewayDocument document = options.Document as FreewayDocument;

            if (document != null)
            {
                // Done before the export runs, so the display name changes even if the export
                // produces nothing.
                document.SetDisplayNameFromFileName(options.FileName);

                ComponentDefinition componentDefinition = document.Sheet3D.Model.ComponentDefinition as FreewayComponent;
                FreewayComponent targetComponent = document.Sheet3D.Model.ComponentDefinition as FreewayComponent;
                BodyCollection bodies = componentDefinition.Bodies;

                Cursor savedCursor = document.MDIChild.Cursor;

                AnimatedCursor.SetCursor(document);

                FIParasolidExportRequest exportParasolidRequest = new FIParasolidExportRequest(document, targetComponent, options.FileName);
                FreewayStatus status = new FreewayStatus();

                document.ProcessChangeRequest(exportParasolidRequest, ref status);
                
                document.MDIChild.Cursor = savedCursor;
            }
            
            // Success is returned regardless of whether a document was found or what the request
            // reported.
            return new TranslatorExportResults(true);
        }

        #endregion
    }
}
