/*
 * Implements a Parasolid binary translator for Freeway documents, offering open, import, save and
 * export to the host framework. Each operation builds a Parasolid change request
 * (FIParasolidImportRequest or FIParasolidExportRequest) and passes it to a FreewayDocument's
 * ProcessChangeRequest while an animated cursor is shown. Open and import rely on the application
 * captured in OnActivate, so they do no work until the host has activated the translator. Save and
 * export take their document from the options instead. The option hooks only create default option
 * objects; their read, write and display methods do nothing.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Translators.Parasolid.Properties;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDynamicRequests;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Translators.Parasolid
{
    /// <summary>
    /// One object fills all four translator roles, so the TranslatorFor* properties hand back this
    /// same instance and share the single mApplication field.
    /// </summary>
    public class ParasolidBinaryTranslator : ITranslator, ITranslatorOpen, ITranslatorSave, ITranslatorImport, ITranslatorExport
    {
        /// <summary>
        /// Application object is injected on activation. 
        /// </summary>
        private Application mApplication;

        #region ITranslator Members

        /// <summary>
        /// The cast uses as, so a host object that is not an Application leaves mApplication null;
        /// Open and Import then skip all document work and still report success.
        /// </summary>
        void ITranslator.OnActivate(IApplication application)
        {
            mApplication = application as Application;
        }

        void ITranslator.OnDeactivate()
        {
        }

        string ITranslator.UniqueIdentifier
        {
            // Fixed literal, unlike the filter description and extensions, which are read from the
            // resources.
            get { return "ParasolidBinaryTranslator"; }
        }

        string ITranslator.FileFilterDescription
        {
            get { return Resources.ParasolidBinaryFileFilterDescription; }
        }

        string ITranslator.FileFilterExtensions
        {
            get { return Resources.ParasolidBinaryFileFilterExtensions; }
        }

        TranslatorCapabilities ITranslator.Capabilities
        {
            // These four flags match the four TranslatorFor* properties that return this; Update
            // is left out, in line with TranslatorForUpdate returning null.
            get { return TranslatorCapabilities.Open | TranslatorCapabilities.Save | TranslatorCapabilities.Import | TranslatorCapabilities.Export; }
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
            // No update support, so callers get null here rather than a translator object.
            get { return null; }
        }
        #endregion


        #region ITranslatorOpen Members

        TranslatorOpenOptions ITranslatorOpen.CreateOpenOptions()
        {
            // Because the read, write and display hooks below are empty, the options hold only
            // what the caller sets, such as FileName.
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
        /// Open a Parasolid file
        /// </summary>
        TranslatorOpenResults ITranslatorOpen.Open(TranslatorOpenOptions options)
        {
            // Created as success and returned unchanged; the status filled in by
            // ProcessChangeRequest is never checked.
            TranslatorOpenResults results = new TranslatorOpenResults(true);
            // Runs before the mApplication check, so the current database is deactivated even when
            // no document will be opened.
            FIDwgUtil.DeactivateCurrentDatabase();

            FreewayDocument openFreewayDocument = null;
            if (mApplication != null)
            {
                //Create a new Freeway Document and store it
                openFreewayDocument = mApplication.Documents.Add(Globals.RegisteredTypes.FreewayDocument) as FreewayDocument;
                // The new document is driven through ITranslationSupport; BeginTranslation
                // receives the options and is paired with EndTranslation below.
                ITranslationSupport translationSupport = openFreewayDocument;
                translationSupport.BeginTranslation(options);

                //Create request and parameters
                FreewayComponent freewayComponent = openFreewayDocument.Sheet3D.Model.ComponentDefinition as FreewayComponent;

                //Set the cursor
                System.Windows.Forms.Cursor oldCursor = openFreewayDocument.MDIChild.Cursor;
                // The previous cursor was saved on the line above so it can be put back once the
                // request has been built.
                AnimatedCursor.SetCursor(openFreewayDocument);

                // Built against the root component definition of the new document's 3D model; the
                // final false differs from the true passed by Import.
                FIParasolidImportRequest importRequest = new FIParasolidImportRequest(openFreewayDocument, freewayComponent, options.FileName, false);

                //Set the cursor back
                openFreewayDocument.MDIChild.Cursor = oldCursor;
                // Here translation ends and the cursor is restored before the request is
                // processed, the reverse of Import, which processes the request first.
                translationSupport.EndTranslation();

                //Import Parasolid as a new file (bulk insert)
                FreewayStatus fwStatus = new FreewayStatus();
                // fwStatus is passed by reference but not read afterwards; the camera fit below
                // runs whatever the outcome.
                openFreewayDocument.ProcessChangeRequest(importRequest, ref fwStatus);

                //Perform a view fit
                ((Autodesk.Catalyst.Components.Model.Objects.ModelDocument)openFreewayDocument).ActiveModelSheet.ActiveCamera.BeginTransition();
                ((Autodesk.Catalyst.Components.Model.Objects.ModelDocument)openFreewayDocument).ActiveModelSheet.ActiveCamera.Fit();
                ((Autodesk.Catalyst.Components.Model.Objects.ModelDocument)openFreewayDocument).ActiveModelSheet.ActiveCamera.EndTransition();
            }

            //Truncate the undo buffer so that save state is reset
            if (mApplication != null)
                mApplication.TransactionManager.TruncateUndo();
            // The undo buffer is truncated only when mApplication is set, so a missing
            // application returns the result without any document work.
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
        /// Import a Parasolid file
        /// </summary>
        TranslatorImportResults ITranslatorImport.Import(TranslatorImportOptions options)
        {
            // Returned only when mApplication is null; with an application, a new result carrying
            // the inserted instance is returned instead.
            TranslatorImportResults results = new TranslatorImportResults(true);
            FreewayDocument activeFreewayDocument = null;
            if (mApplication != null)
            {
                //Store the active Freeway Document
                activeFreewayDocument = mApplication.ActiveDocument as FreewayDocument;
                // The active document, not a new one, receives the import, and BeginTranslation
                // and EndTranslation bracket the whole request.
                ITranslationSupport translationSupport = activeFreewayDocument;
                translationSupport.BeginTranslation(options);

                //Create request and parameters
                Freeway3DCreationContext context = (mApplication.ActiveDocument as FreewayDocument).Sheet3D.Freeway3DCreationContext;
                FreewayComponent targetComponent = activeFreewayDocument.Sheet3D.Model.ComponentDefinition as FreewayComponent;

                //Set the cursor
                System.Windows.Forms.Cursor oldCursor = activeFreewayDocument.MDIChild.Cursor;
                AnimatedCursor.SetCursor(activeFreewayDocument);

                //Perform the import request
                FreewayStatus fwStatus = new FreewayStatus();
                // The true flag and the target node set on the next line make this an insert into
                // the existing document, unlike the bulk load in Open.
                FIParasolidImportRequest importRequest = new FIParasolidImportRequest(activeFreewayDocument, context.ActiveComponent, options.FileName, true);
                ((FITranslatorImportRequest)importRequest).SetTargetComponentNode(options.TargetComponentNode);
                // Processed while the animated cursor is still shown and before EndTranslation, so
                // the request runs inside the translation bracket.
                activeFreewayDocument.ProcessChangeRequest(importRequest, ref fwStatus);

                //Set the cursor back
                activeFreewayDocument.MDIChild.Cursor = oldCursor;


                translationSupport.EndTranslation();

                // The result carries the component instance the request reports as inserted, cast
                // to IComponentInstance for the framework.
                TranslatorImportResults returnResults = new TranslatorImportResults(true, (Autodesk.Catalyst.Components.Interfaces.Framework.IComponentInstance)((FITranslatorImportRequest)importRequest).GetInsertedComponentInstance());
                return returnResults;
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
        /// Save a Freeway File as Parasolid
        /// </summary>
        TranslatorSaveResults ITranslatorSave.Save(TranslatorSaveOptions options)
        {
            // Success is reported in every case, including when the document is not a
            // FreewayDocument and nothing is written.
            TranslatorSaveResults results = new TranslatorSaveResults(true);

            // The document comes from the options, so Save does not need mApplication and works
            // before OnActivate.
            FreewayDocument fwDocument = options.Document as FreewayDocument;
            List<TagIdType> tagIds = new List<TagIdType>();
            if (fwDocument != null)
            {
                FreewayComponent freewayComponent = (((ModelSheet3D)fwDocument.Sheet3D).Model.ComponentDefinition as FreewayComponent);
                FreewayComponent targetComponent = (((ModelSheet3D)fwDocument.Sheet3D).Model.ComponentDefinition as FreewayComponent);

                ModelBodyCollection myBuo = freewayComponent.Bodies;

                //Set the cursor
                System.Windows.Forms.Cursor oldCursor = fwDocument.MDIChild.Cursor;
                AnimatedCursor.SetCursor(fwDocument);

                // The export request writes the model's root component definition to
                // options.FileName.
                FIParasolidExportRequest exportRequest = new FIParasolidExportRequest(fwDocument, targetComponent, options.FileName);
                FreewayStatus fwStatus = new FreewayStatus();
                // The status is not examined, so the save result stays true even if the request
                // reports a problem.
                fwDocument.ProcessChangeRequest(exportRequest, ref fwStatus);

                //Set the cursor back
                fwDocument.MDIChild.Cursor = oldCursor;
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
        /// Export a Freeway File as Parasolid
        /// </summary>
        TranslatorExportResults ITranslatorExport.Export(TranslatorExportOptions options)
        {
            // As in Save, the document comes from the options rather than the application.
            FreewayDocument fwDocument = options.Document as FreewayDocument;

            // Only Export renames the document after the target file; Save leaves the display name
            // as it is.
            if (fwDocument != null)
                fwDocument.SetDisplayNameFromFileName(options.FileName);

            // From here on, the steps match Save: the root component is exported under the
            // animated cursor, and the cursor is then restored.
            if (fwDocument != null)
            {
                FreewayComponent freewayComponent = (((ModelSheet3D)fwDocument.Sheet3D).Model.ComponentDefinition as FreewayComponent);
                FreewayComponent targetComponent = (((ModelSheet3D)fwDocument.Sheet3D).Model.ComponentDefinition as FreewayComponent);

                ModelBodyCollection myBuo = freewayComponent.Bodies;

                //Set the cursor
                System.Windows.Forms.Cursor oldCursor = fwDocument.MDIChild.Cursor;
                AnimatedCursor.SetCursor(fwDocument);

                FIParasolidExportRequest exportRequest = new FIParasolidExportRequest(fwDocument, targetComponent, options.FileName);
                FreewayStatus fwStatus = new FreewayStatus();
                fwDocument.ProcessChangeRequest(exportRequest, ref fwStatus);

                //Set the cursor back
                fwDocument.MDIChild.Cursor = oldCursor;
            }
            // A fresh success result is returned whether or not a FreewayDocument was found or the
            // request succeeded.
            return new TranslatorExportResults(true);
        }

        #endregion
    }
}
