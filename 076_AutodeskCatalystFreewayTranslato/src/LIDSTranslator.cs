using static Autodesk.Catalyst.Components.Core.Utility.Configuration;
using Autodesk.Catalyst.Components.Core.Utility.Localization;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIDynamicRequests;
using Autodesk.Catalyst.Freeway.Components.FIInventorRequests;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Instances;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.UI.Controls.Common.Utilities;
using Autodesk.Catalyst.Freeway.Translators.Inventor.Properties;

namespace Autodesk.Catalyst.Freeway.Translators.Inventor
{
    /// <summary>
    /// Class which implements the ITranslator interface, for creating and 
    /// initializing a Live DS translator
    /// </summary>
    public class LIDSTranslator : ITranslator, ITranslatorOpen, ITranslatorImport
    {
        /// <summary>
        /// Only assigned in OnActivate; Import checks it for null, but Open dereferences it without
        /// a check, so Open relies on activation having run first.
        /// </summary>
        private Autodesk.Catalyst.Components.Framework.Objects.Application m_Application;
        /// <summary>
        /// Set by every Open that gets past its request processing, never by Import, and never
        /// reset. It decides whether OnDeactivate stops the conversion server.
        /// </summary>
        private bool m_bTranslationCalledAtLeastOnce = false;

        #region ITranslator

        /// <summary>
        /// Called when the translator is activated.
        /// </summary>
        /// <param name="application"></param>
        void ITranslator.OnActivate(IApplication application)
        {
            // The "as" cast leaves this null when the host passes an IApplication that is not a
            // framework Application; Import then returns its default results and does nothing.
            m_Application = application as Application;
        }

        /// <summary>
        /// Called when the translator is deactivated.
        /// </summary>
        void ITranslator.OnDeactivate()
        {
            // Although not required, it is the polite thing to do to shut down our Live DS server
            // and free up all those resources, but only if we ever called it.
            if (m_bTranslationCalledAtLeastOnce)
            {
                // Called at most once per deactivation and only after an Open has run at least
                // once, so a session that never opened a file never touches the server.
                FIInventorTranslatorUtil.StopLIDS();
            }
        }

        /// <summary>
        /// Gets the name of the translator.
        /// </summary>
        string ITranslator.UniqueIdentifier
        {
            get
            {
                // This literal is what the translator reports as its identifier; the resource
                // string TranslatorUniqueIdentifier is not used here.
                return "Inventor Translator";
            }
        }

        /// <summary>
        /// A string describing the types of files which can be read or written
        /// by this translator.
        /// </summary>
        string ITranslator.FileFilterDescription
        {
            get
            {
                return Resources.FileFilterDescription;
            }
        }

        /// <summary>
        /// Gets a string containing the file extensions handled by this translator,
        /// delimited by semicolons.
        /// </summary>
        string ITranslator.FileFilterExtensions
        {
            get
            {
                // Must stay in step with the pattern part of the resource FileFilterDescription,
                // which ends with the same "*.iam;*.ipt" list.
                return "*.iam;*.ipt";
            }
        }

        /// <summary>
        /// Gets the capabilites of the translator.
        /// </summary>
        TranslatorCapabilities ITranslator.Capabilities
        {
            get
            {
                // Must agree with the interface getters below: only TranslatorForOpen and
                // TranslatorForImport return an object, while save, export and update return null.
                return TranslatorCapabilities.READ | TranslatorCapabilities.IMPORT;
            }

        }

        /// <summary>
        /// Gets the ITranslatorOpen interface if the translator supports reading
        /// a document's native file format; null otherwise.
        /// </summary>
        ITranslatorOpen ITranslator.TranslatorForOpen
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets the ITranslatorSave interface if the translator suppots saving
        /// a document in its native format; null otherwise.
        /// </summary>
        ITranslatorSave ITranslator.TranslatorForSave
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the ITranslatorImport interface if the translator supports
        /// importing data into a document; null otherwise.
        /// </summary>
        ITranslatorImport ITranslator.TranslatorForImport
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets the ITranslatorExport interface if the translator
        /// supports exporting documents; null otherwise.
        /// </summary>
        ITranslatorExport ITranslator.TranslatorForExport
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the ITranslatorUpdate interface if the translator
        /// supports updating documents; null otherwise.
        /// </summary>
        ITranslatorUpdate ITranslator.TranslatorForUpdate
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region ITranslatorOpen

        /// <summary>
        /// Creates open options.
        /// </summary>
        /// <returns>A TranslatorOpenOptions object with the appropriate properties.</returns>
        TranslatorOpenOptions ITranslatorOpen.CreateOpenOptions()
        {
            return new TranslatorOpenOptions();
        }

        /// <summary>
        /// Reads translator options from an external source.
        /// </summary>
        /// <param name="options">The options to store the translator options in.</param>
        void ITranslatorOpen.ReadOpenOptions(TranslatorOpenOptions options)
        {
        }

        /// <summary>
        /// Writes translator options to an external source.
        /// </summary>
        /// <param name="options">Options containing the default/last used options.</param>
        void ITranslatorOpen.WriteOpenOptions(TranslatorOpenOptions options)
        {
        }

        /// <summary>
        /// Displays translator options and gives the user chance to
        /// change the options before executing the open.
        /// </summary>
        /// <param name="options">Options containing the default/last used options.</param>
        void ITranslatorOpen.DisplayOpenOptions(TranslatorOpenOptions options)
        {
        }

        /// <summary>
        /// Opens a document using the specified options
        /// </summary>
        /// <param name="options">The options to use during the open operation</param>
        /// <returns>A TranslatorOpenResults object containing the result and status of the open</returns>
        TranslatorOpenResults ITranslatorOpen.Open(TranslatorOpenOptions options)
        {
            // The results object starts out as a success; a failed import returns a failed
            // result instead of this one.
            TranslatorOpenResults results = new TranslatorOpenResults(true);
            // Runs before the new document is created, so any drawing database that is still
            // active is switched off before the import begins.
            FIDwgUtil.DeactivateCurrentDatabase();

            // Create a document to place our geometry in
            FreewayDocument doc = null;
            // The "as" cast gives null if the new document is not a FreewayDocument, and the next
            // line would then throw a NullReferenceException.
            doc = m_Application.Documents.Add(Globals.RegisteredTypes.FreewayDocument) as FreewayDocument;

            // Retrieve the freeway component from the document
            FreewayComponent component = ((ModelSheet3D)doc.Sheet3D).Model.ComponentDefinition as FreewayComponent;

            // BeginTranslation must be paired with EndTranslation below. No try/finally surrounds
            // the work, so an exception in between skips EndTranslation and the cursor restore.
            ITranslationSupport doctrans = (ITranslationSupport)doc;
            doctrans.BeginTranslation(options);

            // Set the window cursor to the waiting cursor
            System.Windows.Forms.Cursor prevCursor = doc.MDIChild.Cursor;
            // The previous cursor is captured on the line above, before the animated cursor is
            // set, so it can be put back after processing.
            AnimatedCursor.SetCursor(doc);

            // Create and process our ingest request
            FIInventorImportRequest importReq = new FIInventorImportRequest(doc, component, options.FileName, false);
            // A single status object is passed by ref to both requests. After the feature parse it
            // holds that request's outcome, not the import's.
            FreewayStatus status = new FreewayStatus();
            // The last argument is false here and true in Import, the only difference between the
            // two calls.
            doc.ProcessChangeRequest(importReq, ref status);

            // If the import was successful, parse all the geometry into B-Rep features
            if (status.IsOK())
            {
                // Feature parsing runs only on a successful import and targets the same root
                // component that the import filled.
                ParseInventorFeaturesRequest req1 = new ParseInventorFeaturesRequest(doc, component);
                doc.ProcessChangeRequest(req1, ref status);

                // Since we don't want to be able to undo the import, clear the undo queue
                m_Application.TransactionManager.TruncateUndo();
            }

            // Restore the window cursor
            doc.MDIChild.Cursor = prevCursor;
            // Runs whether or not the import succeeded, keeping the pairing with BeginTranslation.
            doctrans.EndTranslation();

            // As we did call it at least once, we will shut down our Live DS server
            // as a courtesy when this translator is deactivated.
            m_bTranslationCalledAtLeastOnce = true;

            if (!status.IsOK())
            {
                return new TranslatorOpenResults(false);
            }

            // Add the document to our list of opened documents
            results.Documents.Add(doc);

            // Update title
            doc.SetDisplayNameFromFileName(options.FileName);

            // The document is returned only when the status was OK.
            return results;
        }

        #endregion

        #region ITranslatorImport

        /// <summary>
        /// Creates import options.
        /// </summary>
        /// <returns>A TranslatorImportOptions object with the appropriate properties.</returns>
        TranslatorImportOptions ITranslatorImport.CreateImportOptions()
        {
            return new TranslatorImportOptions();
        }

        /// <summary>
        /// Reads translator options from an external source.
        /// </summary>
        /// <param name="options">The options to store the translator options in.</param>
        void ITranslatorImport.ReadImportOptions(TranslatorImportOptions options)
        {
        }

        /// <summary>
        /// Writes translator options to an external source.
        /// </summary>
        /// <param name="options">Options containing the default/last used options.</param>
        void ITranslatorImport.WriteImportOptions(TranslatorImportOptions options)
        {
        }

        /// <summary>
        /// Displays translator options and gives the user chance to
        /// change the options before executing the import.
        /// </summary>
        /// <param name="options">Options containing the default/last used options.</param>
        void ITranslatorImport.DisplayImportOptions(TranslatorImportOptions options)
        {
        }

        /// <summary>
        /// Imports a document using the specified options
        /// </summary>
        /// <param name="options">The options to use during the import operation</param>
        /// <returns>A TranslatorImportResults object containing the result and status of the import</returns>
        TranslatorImportResults ITranslatorImport.Import(TranslatorImportOptions options)
        {
            // Returned only when m_Application is null. The active-document path returns a new
            // result of its own.
            TranslatorImportResults results = new TranslatorImportResults(true);

            FreewayDocument doc = null;
            if (m_Application != null)
            {
                // Null when the active document is not a FreewayDocument, and the cast and
                // property access below would then throw.
                doc = m_Application.ActiveDocument as FreewayDocument;

                ITranslationSupport doctrans = (ITranslationSupport)doc;
                doctrans.BeginTranslation(options);

                // The creation context supplies the active component, so the import goes into
                // whatever component the user is currently editing, not the model root.
                Freeway3DCreationContext context = (m_Application.ActiveDocument as FreewayDocument).Sheet3D.Freeway3DCreationContext;

                System.Windows.Forms.Cursor prevCursor = doc.MDIChild.Cursor;
                AnimatedCursor.SetCursor(doc);

                FreewayStatus status = new FreewayStatus();
                // Create and process our ingest request
                FIInventorImportRequest importReq = new FIInventorImportRequest(doc, context.ActiveComponent, options.FileName, true);
                // Must run before the request is processed so that the inserted instance is placed
                // under the node the caller chose.
                importReq.SetTargetComponentNode(options.TargetComponentNode);
                doc.ProcessChangeRequest(importReq, ref status);

                // Restore the window cursor
                doc.MDIChild.Cursor = prevCursor;
                // Import does not set m_bTranslationCalledAtLeastOnce, so a session that only
                // imports never stops the server on deactivation.
                doctrans.EndTranslation();

                // Reports success only when the status is OK; the inserted instance comes
                // from the request after processing.
                return new TranslatorImportResults(status.IsOK(), importReq.GetInsertedComponentInstance());
            }

            return results;
        }

        #endregion

    }
}
