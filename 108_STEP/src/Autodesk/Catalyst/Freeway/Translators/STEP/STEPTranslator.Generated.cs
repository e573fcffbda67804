/*
 * Connects STEP files (.stp and .step) to the host's translator framework, with one object serving
 * the open, save, import and export roles by returning itself from each role property. Each
 * operation takes a FreewayDocument and looks up the FreewayComponent behind its 3D model sheet.
 * It then swaps in an animated cursor, submits a STEP import or export request through
 * ProcessChangeRequest, restores the cursor and turns the resulting FreewayStatus into the result
 * object. Open and Import need OnActivate to have stored the application first; without it they do
 * nothing and report success. Save and Export rely only on the document passed in their options,
 * and every option hook either does nothing or returns default options.
 */
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Interfaces.Types.Geometry;
using Autodesk.Catalyst.Components.Interfaces.Properties;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIDynamicRequests;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities;

namespace Autodesk.Catalyst.Freeway.Translators.STEP
{
    public class STEPTranslator : ITranslator, ITranslatorOpen, ITranslatorSave, ITranslatorImport, ITranslatorExport
    {
        /// <summary>
        /// Filled by OnActivate; null when the host passes an application of another type, in which
        /// case Open and Import skip all work.
        /// </summary>
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;

        void ITranslator.OnActivate(IApplication application)
        {
            // Unlike the plug-in's direct cast, "as" yields null instead of throwing for an
            // unexpected application type.
            mApplication = application as Autodesk.Catalyst.Components.Framework.Objects.Application;
        }
        void ITranslator.OnDeactivate()
        {
        }

        string ITranslator.UniqueIdentifier
        {
            get
            {
                // A fixed string, unlike the plug-in identifier, which is derived from the
                // assembly name.
                return ("STEP Translator");
            }
        }

        string ITranslator.FileFilterDescription
        {
            get
            {
                return (Properties.Resources.FileFilterDescription);
            }
        }

        string ITranslator.FileFilterExtensions
        {
            get
            {
                // Semicolon-separated patterns, so the file dialog matches both the short and the
                // long STEP extension.
                return ("*.stp;*.step");
            }
        }

        TranslatorCapabilities ITranslator.Capabilities
        {
            get
            {
                return (TranslatorCapabilities.OpenSaveImportExport);
            }
        }

        ITranslatorOpen ITranslator.TranslatorForOpen
        {
            get
            {
                return (this);
            }
        }

        ITranslatorSave ITranslator.TranslatorForSave
        {
            get
            {
                return (this);
            }
        }

        ITranslatorImport ITranslator.TranslatorForImport
        {
            get
            {
                return (this);
            }
        }

        ITranslatorExport ITranslator.TranslatorForExport
        {
            get
            {
                return (this);
            }
        }

        ITranslatorUpdate ITranslator.TranslatorForUpdate
        {
            get
            {
                // Null because this translator offers no update role; Capabilities lists only
                // open, save, import and export.
                return (null);
            }
        }

        TranslatorOpenOptions ITranslatorOpen.CreateOpenOptions()
        {
            return (new TranslatorOpenOptions());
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

        TranslatorOpenResults ITranslatorOpen.Open(TranslatorOpenOptions options)
        {
            // Open reports the FreewayStatus filled in by the request: a file not read fails.
            TranslatorOpenResults results = new TranslatorOpenResults(true);

            // Called before the mApplication check, so it runs even when no document ends up being
            // created.
            FIDwgUtil.DeactivateCurrentDatabase();

            FreewayDocument pDocument = null;

            if (mApplication != null)
            {
                // Open always reads into a brand-new document of the registered FreewayDocument
                // type, never into the active one.
                pDocument = mApplication.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument) as FreewayDocument;
                ITranslationSupport translationSupport = pDocument;
                // Paired with EndTranslation below; the request, the cursor swap and the status
                // check all run between the two calls.
                translationSupport.BeginTranslation(options);

                FreewayComponent pFreewayComponent = ((ModelSheet3D)pDocument.Sheet3D).Model.ComponentDefinition as FreewayComponent;
                // Kept so the document window's own cursor comes back once the animated cursor is
                // no longer needed.
                Cursor prevCursor = ((Document)pDocument).MDIChild.Cursor;
                AnimatedCursor.SetCursor((Document)pDocument);

                FreewayStatus status = new FreewayStatus();
                // Targets the root component of the new document's 3D model and passes false as
                // the last argument, where Import passes true.
                pDocument.ProcessChangeRequest(new FISTEPImportRequest(pDocument, pFreewayComponent, options.FileName, false), ref status);
                results.Succeeded = status.IsOK();
                // The new document is added to the results whether or not the request succeeded.
                results.Documents.Add(pDocument);

                ((Document)pDocument).MDIChild.Cursor = prevCursor;
                translationSupport.EndTranslation();
            }

            // Skipped when mApplication is null. Truncating undo stops the user undoing the load of
            // a freshly opened file.
            if (mApplication != null)
                mApplication.TransactionManager.TruncateUndo();

            return (results);
        }

        TranslatorSaveOptions ITranslatorSave.CreateSaveOptions()
        {
            return (new TranslatorSaveOptions());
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

        TranslatorSaveResults ITranslatorSave.Save(TranslatorSaveOptions options)
        {
            // A document of another type is not saved, and the save fails.
            TranslatorSaveResults results = new TranslatorSaveResults(options.Document is FreewayDocument);

            // Null exactly when the result above was created as failed, so the save step below
            // runs only for a successful start.
            FreewayDocument pDocument = options.Document as FreewayDocument;
            if (pDocument != null)
            {
                ComponentDefinition pFreewayComponent = ((ModelSheet3D)pDocument.Sheet3D).Model.ComponentDefinition as FreewayComponent;
                Bodies pBodies = pFreewayComponent.Bodies;
                Cursor prevCursor = ((Document)pDocument).MDIChild.Cursor;
                AnimatedCursor.SetCursor((Document)pDocument);

                FreewayStatus status = new FreewayStatus();
                // Writes the model's root component to options.FileName through the same
                // ProcessChangeRequest path that Open uses.
                pDocument.ProcessChangeRequest(new FISTEPExportRequest(pDocument, pFreewayComponent as FreewayComponent, options.FileName), ref status);
                results.Succeeded = status.IsOK();

                ((Document)pDocument).MDIChild.Cursor = prevCursor;
            }

            return (results);
        }

        TranslatorImportOptions ITranslatorImport.CreateImportOptions()
        {
            return (new TranslatorImportOptions());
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

        TranslatorImportResults ITranslatorImport.Import(TranslatorImportOptions options)
        {
            TranslatorImportResults results = new TranslatorImportResults(true);

            FreewayDocument pDocument = null;

            if (mApplication != null)
            {
                // Import adds to the document already active instead of creating a new one.
                pDocument = mApplication.ActiveDocument as FreewayDocument;
                ITranslationSupport translationSupport = pDocument;
                translationSupport.BeginTranslation(options);

                // The creation context's ActiveComponent, not the model's root component, becomes
                // the target of the import request below.
                Freeway3DCreationContext pCreationContext = (mApplication.ActiveDocument as FreewayDocument).Sheet3D.Freeway3DCreationContext;
                FreewayComponent pFreewayComponent = ((ModelSheet3D)pDocument.Sheet3D).Model.ComponentDefinition as FreewayComponent;
                Cursor prevCursor = ((Document)pDocument).MDIChild.Cursor;
                AnimatedCursor.SetCursor((Document)pDocument);

                FreewayStatus status = new FreewayStatus();
                FISTEPImportRequest request = new FISTEPImportRequest(pDocument, pCreationContext.ActiveComponent, options.FileName, true);
                // Forwards the component node chosen in the import options to the request before
                // it runs.
                request.SetTargetComponentNode(options.TargetComponentNode);

                pDocument.ProcessChangeRequest(request, ref status);
                ((Document)pDocument).MDIChild.Cursor = prevCursor;
                translationSupport.EndTranslation();

                // Replaces the results so the caller receives the request's outcome and the
                // component instance it inserted.
                results = new TranslatorImportResults(status.IsOK(), request.GetInsertedComponentInstance());
            }

            return (results);
        }

        TranslatorExportOptions ITranslatorExport.CreateExportOptions()
        {
            return (new TranslatorExportOptions());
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

        TranslatorExportResults ITranslatorExport.Export(TranslatorExportOptions options)
        {
            FreewayDocument pDocument = options.Document as FreewayDocument;

            if (pDocument != null)
            {
                // Export renames the document's display name after the target file before writing;
                // Save leaves the name unchanged.
                pDocument.SetDisplayNameFromFileName(options.FileName);

                ComponentDefinition pFreewayComponent = ((ModelSheet3D)pDocument.Sheet3D).Model.ComponentDefinition as FreewayComponent;
                Bodies pBodies = pFreewayComponent.Bodies;
                Cursor prevCursor = ((Document)pDocument).MDIChild.Cursor;
                AnimatedCursor.SetCursor((Document)pDocument);

                FreewayStatus status = new FreewayStatus();
                pDocument.ProcessChangeRequest(new FISTEPExportRequest(pDocument, pFreewayComponent as FreewayComponent, options.FileName), ref status);

                ((Document)pDocument).MDIChild.Cursor = prevCursor;
                // A failed request returns failure at once; the cursor has already been restored
                // at this point.
                if (!status.IsOK())
                    return (new TranslatorExportResults(false));
            }

            // Reached either with no FreewayDocument, giving false, or after an OK status, giving
            // true: for example, a FreewayDocument whose export succeeded yields true, and any
            // other document type yields false.
            return (new TranslatorExportResults(pDocument != null));
        }
    }
}
