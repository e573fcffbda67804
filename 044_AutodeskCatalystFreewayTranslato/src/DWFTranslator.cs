/*
 * Provides a translator for "*.dwf" files that supports save and export but not open, import or
 * update. Both operations are handed to an FIDWFExportRequest built from the application captured
 * on activation, so OnActivate must run before Save or Export. Save writes only dirty documents.
 * On success it clears the dirty flag and fires a post-timed document-modified event. Export runs
 * whether or not the document is dirty, shows an animated cursor while it works, and reports the
 * storage file name back through the options. In either path a failed request shows an error glyph
 * on the document and yields a false result.
 */
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Freeway.Translators.CoreTranslators.Properties;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Translators.CoreTranslators
{
    public class DWFTranslator : ITranslator, ITranslatorSave, ITranslatorExport
    {
        #region ITranslator Interface

        /// <summary>
        /// Set only in OnActivate and stays null if the host passes a different IApplication
        /// implementation, because the cast below uses "as".
        /// </summary>
        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;

        void ITranslator.OnActivate(IApplication application)
        {
            mApplication = application as Application;
        }

        void ITranslator.OnDeactivate()
        {
        }

        string ITranslator.UniqueIdentifier
        {
            get { return "DWF Translator"; }
        }

        string ITranslator.FileFilterDescription
        {
            get { return Resources.DWFFileFilterDescription; }
        }

        string ITranslator.FileFilterExtensions
        {
            get { return "*.dwf"; }
        }

        TranslatorCapabilities ITranslator.Capabilities
        {
            // The flags are combined with a bitwise OR so each capability can be tested on its
            // own; they match the two getters below that return this instance.
            get { return TranslatorCapabilities.Save | TranslatorCapabilities.Export; }
        }

        ITranslatorOpen ITranslator.TranslatorForOpen
        {
            // Returns null because Open is not among the declared capabilities.
            get { return null; }
        }

        ITranslatorSave ITranslator.TranslatorForSave
        {
            get { return this; }
        }

        ITranslatorImport ITranslator.TranslatorForImport
        {
            get { return null; }
        }

        ITranslatorExport ITranslator.TranslatorForExport
        {
            get { return this; }
        }

        #region ITranslatorUpdate Members

        ITranslatorUpdate ITranslator.TranslatorForUpdate
        {
            get {
            	return null;
            }
        }

        #endregion

        #endregion

        #region ITranslatorSave Interface

        /// <summary>
        /// Save has no settings specific to this translator, so the Read, Write and Display methods
        /// below do nothing.
        /// </summary>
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
        /// Returns false when the document is not the expected type, is not dirty, or the request
        /// fails, so an unmodified document is never rewritten.
        /// </summary>
        TranslatorSaveResults ITranslatorSave.Save(TranslatorSaveOptions options)
        {
            FreewayDocument fwDocument = options.Document as FreewayDocument;
            FreewayStatus status = new FreewayStatus();
            bool saved = false;
            if ((fwDocument != null) && (fwDocument.IsDirty()))
            {
                // The display name is updated before the request runs, so the new name remains
                // even if the save fails.
                fwDocument.SetDisplayNameFromFileName(options.FileName);
                if (fwDocument != null)
                {
                    FIDWFExportRequest request = new FIDWFExportRequest(mApplication, options);
                    status = new FreewayStatus();
                    // The status is passed by ref, and its IsOK result alone decides between
                    // success and the error glyph.
                    request.Execute(ref status);
                    if (status.IsOK())
                    {
                        // The dirty flag is cleared only after a successful write, so a failed
                        // save leaves the document marked as modified for a later retry.
                        fwDocument.ClearDirty();
                        saved = true;
                        // The same document is passed as both arguments, and PostTimed marks the
                        // event as firing after the change.
                        DocumentEventContext context = new DocumentEventContext(mApplication, fwDocument, fwDocument,
                                                                                EventContextTiming.PostTimed);
                        mApplication.EventManager.DocumentEvents.FireDocumentModified(context);
                    }
                    else
                    {
                        fwDocument.ShowErrorGlyph(status);
                    }
                }
            }
            return new TranslatorSaveResults(saved);
        }

        #endregion

        #region ITranslatorExport Interface

        TranslatorExportOptions ITranslatorExport.CreateExportOptions()
        {
            // Export returns a DWF-specific options subclass, while Save uses the base options;
            // the empty methods below leave its defaults unchanged.
            return new FIDWFTranslatorExportOptions();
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
            FreewayDocument fwDocument = options.Document as FreewayDocument;
            if (fwDocument != null)
            {
                // The current cursor is captured before the animation replaces it, so it can be
                // restored after the export.
                System.Windows.Forms.Cursor documentCursor = fwDocument.MDIChild.Cursor;

                // Temporarily turn the animation on
                AnimatedCursor.SetCursor(fwDocument);

                FIDWFExportRequest request = new FIDWFExportRequest(mApplication, options);
                FreewayStatus status = new FreewayStatus();
                request.Execute(ref status);

                if (!status.IsOK())
                {
                    fwDocument.ShowErrorGlyph(status);
                    return new TranslatorExportResults(false);
                }

                // After the export, the caller's options file name is replaced with the document's
                // storage file name.
                options.FileName = fwDocument.Storage.Filename;
                
                // Restore the cursor.
                fwDocument.MDIChild.Cursor = documentCursor;
            }

            // Success also requires a non-empty storage file name; a document of another type
            // gives false without running any request.
            return new TranslatorExportResults(fwDocument != null && fwDocument.Storage.Filename != string.Empty);
        }
        #endregion
    }
}
