using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.PlugIn;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using Autodesk.Catalyst.Freeway.Translators.ProE.Properties;

using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;

namespace Autodesk.Catalyst.Freeway.Translators.Granite
{
    /// <summary>
    /// Translator for "*.g" files that supports open, save, import to the active document and
    /// export, but not update. Each operation hands the file to an import or export change request
    /// and shows an animated busy cursor on the document window while that request runs.
    /// </summary>
    public class GraniteTranslator : ITranslator, ITranslatorOpen, ITranslatorSave, ITranslatorImport, ITranslatorExport
    {
        /// <summary>
        /// Set in OnActivate through an "as" cast, so it stays null when the host application is
        /// not this Application type. Open and Import then do no translation.
        /// </summary>
        private Application mApplication = null;

        /// <summary>
        /// Win32 call that loads a cursor, including an animated .ani file, from disk. It returns a
        /// zero handle when the file cannot be loaded.
        /// </summary>
        [DllImport("User32.dll")]
        static extern IntPtr LoadCursorFromFile(String str);

        #region ITranslator Member Implementations

        /// <summary>
        /// Called by the Environment to initialize the translator on selecting for use.
        /// </summary>
        /// <param name="application">IApplication container.</param>
        void ITranslator.OnActivate(IApplication application)
        {
            // The "as" cast leaves the field null rather than throwing when the container is of
            // another type.
            mApplication = application as Application;
        }

        /// <summary>
        /// Called by the Environment to cleanup the translator.
        /// </summary>
        void ITranslator.OnDeactivate()
        {
        }

        /// <summary>
        /// Hard-coded identity. The GraniteTranslatorUniqueIdentifier resource is not used here, so
        /// the host matches this translator by the literal string.
        /// </summary>
        string ITranslator.UniqueIdentifier
        {
            get
            {
                return "GraniteTranslator";
            }
        }

        string ITranslator.FileFilterDescription
        {
            get
            {
                return Autodesk.Catalyst.Freeway.Translators.ProE.Properties.Resources.GraniteFileFilterDescription;
            }
        }

        /// <summary>
        /// File extensions supported by this translator writer in format "*.ext1;*.ext2".
        /// </summary>
        string ITranslator.FileFilterExtensions
        {
            get
            {
                return "*.g";
            }
        }

        /// <summary>
        /// Gets the translator capabilities for the current implementation.
        /// </summary>
        TranslatorCapabilities ITranslator.Capabilities
        {
            get
            {
                // Import is declared as import into an existing document, which is why Import
                // works on the active document instead of creating a new one.
                return TranslatorCapabilities.CanOpen | TranslatorCapabilities.CanSave | TranslatorCapabilities.CanImportToDocument | TranslatorCapabilities.CanExport;
            }
        }

        /// <summary>
        /// Called by the Application to access the translator ITranslatorOpen interface.
        /// </summary>
        ITranslatorOpen ITranslator.TranslatorForOpen
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Called by the Application to access the translator ITranslatorSave interface.
        /// </summary>
        ITranslatorSave ITranslator.TranslatorForSave
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Called by the Application to access the translator ITranslatorImport interface.
        /// </summary>
        ITranslatorImport ITranslator.TranslatorForImport
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Called by the Application to access the translator ITranslatorExport interface.
        /// </summary>
        ITranslatorExport ITranslator.TranslatorForExport
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Not used by FreeWay application. Called by the Environment to access the translator ITranslatorUpdatenterface.
        /// </summary>
        ITranslatorUpdate ITranslator.TranslatorForUpdate
        {
            get
            {
                // Null tells the host that no update path exists, which matches the capabilities
                // above, where update is not set.
                return null;
            }
        }


        #endregion

        #region ITranslatorOpen Member Implementations
        /// <summary>
        /// Create an options object with default values.
        /// </summary>
        TranslatorOpenOptions ITranslatorOpen.CreateOpenOptions()
        {
            return new TranslatorOpenOptions();
        }

        /// <summary>
        /// Retreives option values from persistent data stores.
        /// </summary>
        void ITranslatorOpen.ReadOpenOptions(TranslatorOpenOptions options)
        {
        }

        /// <summary>
        /// Writes option values to persistent data stores.
        /// </summary>
        void ITranslatorOpen.WriteOpenOptions(TranslatorOpenOptions options)
        {
        }

        /// <summary>
        /// Display dialog used translator options, saving values in options.
        /// </summary>
        void ITranslatorOpen.DisplayOpenOptions(TranslatorOpenOptions options)
        {
        }

        /// <summary>
        /// Open the document.
        /// </summary>
        TranslatorOpenResults ITranslatorOpen.Open(TranslatorOpenOptions options)
        {
            // Success is reported even when mApplication is null and no document is created.
            TranslatorOpenResults results = new TranslatorOpenResults(true);

            // Runs before the new document exists, so the conversion does not act on whatever
            // drawing database was current.
            FIDwgUtil.DeactivateCurrentDatabase();
            
            FreewayDocument document = null;
            

            // When the application is missing, no document is created and no file is read. The
            // empty success results are returned instead.
            if (mApplication != null)
            {
                // called this way on open for mdi child to attach correctly.
                document = (mApplication.Documents.Add(Autodesk.Catalyst.Freeway.PlugIns.PlugIn.Globals.RegisteredTypes.FreewayDocument)) as FreewayDocument;
                
                // The rest of the block assumes the new document implements ITranslationSupport
                // and has a Sheet3D model.
                ITranslationSupport iTranslationSupport = document as ITranslationSupport;
                    
                // BeginTranslation opens a bracket that EndTranslation must close. An exception
                // between the two skips both EndTranslation and the cursor restore.
                iTranslationSupport.BeginTranslation(options);
                
             FreewayComponent fComponent = (document.Sheet3D.Model.ComponentDefinition as FreewayComponent);
             // The busy cursor is read from the global settings folder on every call.
             string aPath = System.IO.Path.Combine(Configuration.GlobalSettingsLocation.FullName, @"Design Data\Loader2.ani");
             // A missing file gives a zero handle. Constructing a Cursor from it then throws
             // before the old cursor has been replaced.
             IntPtr cur = LoadCursorFromFile(aPath);
             // The current cursor is saved so it can be put back after the request finishes.
             System.Windows.Forms.Cursor old = document.MDIChild.Cursor;
             System.Windows.Forms.Cursor load = new System.Windows.Forms.Cursor(cur);
             document.MDIChild.Cursor = load;

             

                // The final false argument marks this as a full open into a fresh document. Import
                // passes true instead.
                Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FIProEImportRequest importRequest = new Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FIProEImportRequest(document, fComponent, options.FileName, false);
                FreewayStatus freewayStatus = new FreewayStatus();
                // The status is passed by reference and filled in by the request, but it is never
                // checked, so a failed conversion still returns success.
                document.ProcessChangeRequest(importRequest, ref freewayStatus);


                // Adding the document to the results is what hands it to the host as the opened
                // file.
                results.Documents.Add(document);
                
            ((Autodesk.Catalyst.Components.Framework.Objects.Document)document).MDIChild.Cursor = old;
                // Closes the translation bracket only after the cursor is restored.
                iTranslationSupport.EndTranslation();


            }
            // Clears the undo history so the user cannot undo the whole load. It is skipped when
            // mApplication is null.
            if (mApplication != null)
                mApplication.TransactionManager.TruncateUndo();
           
            return results;
        }

        #endregion

        #region ITranslatorSave Member Implementations
        /// <summary>
        /// Create an options object with default values.
        /// </summary>
        TranslatorSaveOptions ITranslatorSave.CreateSaveOptions()
        {
            return new TranslatorSaveOptions();
        }

        /// <summary>
        /// Retreives option values from persistent data stores.
        /// </summary>
        void ITranslatorSave.ReadSaveOptions(TranslatorSaveOptions options)
        {
        }

        /// <summary>
        /// Writes option values to persistent data stores.
        /// </summary>
        void ITranslatorSave.WriteSaveOptions(TranslatorSaveOptions options)
        {
        }

        /// <summary>
        /// Display dialog a used translator options, saving values in options.
        /// </summary>
        void ITranslatorSave.DisplaySaveOptions(TranslatorSaveOptions options)
        {
        }


        /// <summary>
        /// Save the document.
        /// </summary>
        TranslatorSaveResults ITranslatorSave.Save(TranslatorSaveOptions options)
        {
            TranslatorSaveResults results = new TranslatorSaveResults(true);
            // Anything other than a FreewayDocument is skipped silently, and success is still
            // returned.
            FreewayDocument document = options.Document as FreewayDocument;
            List<TagIdType> unitTags = new List<TagIdType>();
            if (document != null)
            {
                FreewayComponent currentcomponent = document.Sheet3D.Model.ComponentDefinition as FreewayComponent;
               
                // The whole root component definition is written out. currentcomponent, mBodies
                // and unitTags are not used.
                FreewayComponent fComponent = document.Sheet3D.Model.ComponentDefinition as FreewayComponent;
                ModelBodyCollection mBodies = fComponent.Bodies;
                
                string aPath = System.IO.Path.Combine(Configuration.GlobalSettingsLocation.FullName, @"Design Data\Loader2.ani");
                IntPtr cur = LoadCursorFromFile(aPath);
                System.Windows.Forms.Cursor old = document.MDIChild.Cursor;
                System.Windows.Forms.Cursor load = new System.Windows.Forms.Cursor(cur);
                document.MDIChild.Cursor = load;

          
                // Save and Export send the same export request, so the written file is the same.
                // Only Export renames the document.
                Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FIProEExportRequest ExportRequest = new Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FIProEExportRequest(document, fComponent, options.FileName);
                FreewayStatus freewayStatus = new FreewayStatus();
                // An export failure in the status fails the save.
                document.ProcessChangeRequest(ExportRequest, ref freewayStatus);
                results.Succeeded = freewayStatus.IsOK();

                document.MDIChild.Cursor = old;
            }
            return results;
        }

        #endregion

        #region ITranslatorImport Member Implementations
        /// <summary>
        /// Create an options object with default values.
        /// </summary>
        TranslatorImportOptions ITranslatorImport.CreateImportOptions()
        {
            return new TranslatorImportOptions();
        }

        /// <summary>
        /// Retreives option values from persistent data stores.
        /// </summary>
        void ITranslatorImport.ReadImportOptions(TranslatorImportOptions options)
        {
        }

        /// <summary>
        /// Writes option values to persistent data stores.
        /// </summary>
        void ITranslatorImport.WriteImportOptions(TranslatorImportOptions options)
        {
        }

        /// <summary>
        /// Display dialog used translator options, saving values in options.
        /// </summary>
        void ITranslatorImport.DisplayImportOptions(TranslatorImportOptions options)
        {
        }

        /// <summary>
        /// Open the document.
        /// </summary>
        TranslatorImportResults ITranslatorImport.Import(TranslatorImportOptions options)
        {
            // Returned unchanged only when mApplication is null.
            TranslatorImportResults results = new TranslatorImportResults(true);

            FreewayDocument document = null;
            if (mApplication != null)
            {
                // Import targets the document that is active now, which must be a FreewayDocument,
                // or the next lines throw.
                document = mApplication.ActiveDocument as FreewayDocument;
                ITranslationSupport iTranslationSupport = document as ITranslationSupport;

                iTranslationSupport.BeginTranslation(options);

                // Parts are created under the active component of the creation context, not under
                // the model root as in Open.
                Freeway3DCreationContext Context = (mApplication.ActiveDocument as FreewayDocument).Sheet3D.Freeway3DCreationContext;

                FreewayComponent fComponent = (document.Sheet3D.Model.ComponentDefinition as FreewayComponent);
                string aPath = System.IO.Path.Combine(Configuration.GlobalSettingsLocation.FullName, @"Design Data\Loader2.ani");
                IntPtr cur = LoadCursorFromFile(aPath);
                System.Windows.Forms.Cursor old = document.MDIChild.Cursor;
                System.Windows.Forms.Cursor load = new System.Windows.Forms.Cursor(cur);
                document.MDIChild.Cursor = load;


                FreewayStatus freewayStatus = new FreewayStatus();

                // True marks an insert into an existing model rather than a full open.
                Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FIProEImportRequest importRequest = new Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FIProEImportRequest(document, Context.ActiveComponent, options.FileName, true);
                // Places the inserted parts under the node the user picked.
                importRequest.SetTargetComponentNode(options.TargetComponentNode);
                document.ProcessChangeRequest(importRequest, ref freewayStatus);


                ((Autodesk.Catalyst.Components.Framework.Objects.Document)document).MDIChild.Cursor = old;

                iTranslationSupport.EndTranslation();

                // Returns the inserted instance so the host can select or position it. A fresh
                // results object replaces the default one.
                return new TranslatorImportResults(true, importRequest.GetInsertedComponentInstance());

            }
            return results;

        }

        #endregion

        #region ITranslatorExport Member Implementations
        /// <summary>
        /// Create an options object with default values.
        /// </summary>
        TranslatorExportOptions ITranslatorExport.CreateExportOptions()
        {
            return new TranslatorExportOptions();
        }

        /// <summary>
        /// Retreives option values from persistent data stores.
        /// </summary>
        void ITranslatorExport.ReadExportOptions(TranslatorExportOptions options)
        {
        }

        /// <summary>
        /// Writes option values to persistent data stores.
        /// </summary>
        void ITranslatorExport.WriteExportOptions(TranslatorExportOptions options)
        {
        }

        /// <summary>
        /// Display dialog used translator options, saving values in options.
        /// </summary>
        void ITranslatorExport.DisplayExportOptions(TranslatorExportOptions options)
        {
        }

        /// <summary>
        /// Save the document.
        /// </summary>
        TranslatorExportResults ITranslatorExport.Export(TranslatorExportOptions options)
        {
            FreewayDocument document = options.Document as FreewayDocument;
            if (document != null)
            {
                // The document is renamed after the exported file before writing. Save does not do
                // this.
                document.SetDisplayNameFromFileName(options.FileName);

                FreewayComponent currentcomponent = document.Sheet3D.Model.ComponentDefinition as
                FreewayComponent;
                

                FreewayComponent fComponent = document.Sheet3D.Model.ComponentDefinition as FreewayComponent;
                ModelBodyCollection mBodies = fComponent.Bodies;

        
                string aPath = System.IO.Path.Combine(Configuration.GlobalSettingsLocation.FullName, @"Design Data\Loader2.ani");
                IntPtr cur = LoadCursorFromFile(aPath);
                System.Windows.Forms.Cursor old = document.MDIChild.Cursor;
                System.Windows.Forms.Cursor load = new System.Windows.Forms.Cursor(cur);
                document.MDIChild.Cursor = load;


                Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FIProEExportRequest ExportRequest = new Autodesk.Catalyst.Freeway.Components.FIDynamicRequests.FIProEExportRequest(document, fComponent, options.FileName);
                FreewayStatus freewayStatus = new FreewayStatus();
                document.ProcessChangeRequest(ExportRequest, ref freewayStatus);

                document.MDIChild.Cursor = old;
                if (!freewayStatus.IsOK())
                    return new TranslatorExportResults(false);
                
            }

            // Success is returned when the export status holds no error, or when the document is
            // not a FreewayDocument.
            return new TranslatorExportResults(true);
        }

        #endregion
    }
}
