using System;
using System.Windows.Forms;

namespace Autodesk.Catalyst.Freeway.Components
{
    /// <summary>
    /// Export side of the translator; the options field that is set decides which code path is
    /// taken.
    /// </summary>
    public class FIDWFExporter : System.IDisposable
    {
        // These two fields  are mutually exclusive - only one will ever be non-null.
        // We need two different fields so we don't have have to break the public
        // API surface contract.
        Autodesk.Catalyst.Components.Framework.Objects.Application m_application;
        Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorExportOptions  m_exportOptions;
        Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorSaveOptions m_saveOptions;

        /// <summary>
        /// Native toolkit file that Export publishes to; nothing in this class frees it.
        /// </summary>
        unsafe DWFCore.DWFFile *m_pDWFFile;

        // Having both types of options here requires us to handle two code paths, but it also keeps
        // us from having to break the public API surface.
        /// <summary>
        /// Constructor for DWF Exporter
        /// </summary>
        public FIDWFExporter(Autodesk.Catalyst.Components.Framework.Objects.Application application, Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorSaveOptions options)
        {
            // Save path: m_exportOptions stays null, so GetExportDocument reads m_saveOptions.
            m_saveOptions = options;
            m_application = application;
        }

        // This version of the constructor handles the export options.
        public FIDWFExporter(Autodesk.Catalyst.Components.Framework.Objects.Application  application, Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorExportOptions options)
        {
            // Export path: m_saveOptions stays null, and GetPermission needs these options to be
            // FIDWFTranslatorExportOptions.
            m_exportOptions = options;
            m_application = application;
        }

        ///<summary>
        /// Exports the document of the options to the DWF file they name.
        ///</summary>
        ///<returns>
        /// false when there is no document or its 3D canvas is blank; otherwise whether the package
        /// was published
        ///</returns>
        public unsafe bool Export()
        {
            Autodesk.Catalyst.Components.Model.Objects.ModelDocument pDocument = GetExportDocument();
            if (pDocument == null)
            {
                return false;
            }
            string fileName = (m_exportOptions != null) ? m_exportOptions.FileName : m_saveOptions.FileName;

            CHoopsExporterContext context;
            Module1.InitializeExporterContext(&context, m_application, pDocument, m_exportOptions, m_saveOptions);
            try
            {
                if (IsEmptyDocument(&context))
                {
                    return false;
                }

                // Only the export options carry permissions; a save publishes with everything enabled.
                int nPermission = (m_exportOptions != null) ? GetPermission() : 0;

                ExportInitializeEngine();
                CHoopsExporter* pExporter = Module1.CreateHoopsExporter(&context);
                try
                {
                    Module1.ExportActiveModelSheet(pExporter, &context);
                    ExportLights(&context);
                    m_pDWFFile = Module1.CreateDWFFile(fileName);
                    return Module1.PublishDWF(pExporter, &context, m_pDWFFile, nPermission);
                }
                finally
                {
                    Module1.DeleteHoopsExporter(pExporter);
                }
            }
            finally
            {
                Module1.ReleaseExporterContext(&context);
            }
        }

#pragma warning disable 169

        void ExportInitializeEngine()
        {
        }

        // stub to be called when lights are exported
        unsafe void ExportLights(CHoopsExporterContext *pContext)
        {
        }

        // Returns the document from EitherExportOptions. It's one or the other.
        Autodesk.Catalyst.Components.Model.Objects.ModelDocument GetExportDocument()
        {
            // Stays null when neither options object is set, and callers then get null back.
            Autodesk.Catalyst.Components.Model.Objects.ModelDocument pDocument = null;
            if (m_exportOptions != null)
            {
                pDocument = (Autodesk.Catalyst.Components.Model.Objects.ModelDocument)m_exportOptions.Document;
            }
            else if (m_saveOptions != null)
            {
                pDocument = (Autodesk.Catalyst.Components.Model.Objects.ModelDocument)m_saveOptions.Document;
            }

            return pDocument;
        }

        ///<summary>
        /// Returns the export permissions
        ///</summary>
        int GetPermission()
        {
            int nPermission = 0;

            // On the save path, or with another options type, this is null and the reads below
            // throw NullReferenceException in release builds, where the assert is gone.
            FIDWFTranslatorExportOptions pDWFExportOptions = m_exportOptions as FIDWFTranslatorExportOptions;

            System.Diagnostics.Debug.Assert(pDWFExportOptions != null, "Export options are null");

            // Each disabled feature sets a bit; 0 means everything is enabled. Measuring off adds
            // 4.
            nPermission = pDWFExportOptions.EnableMeasure 
                ? nPermission : nPermission | 4;

            // Printing off adds 2, so with measuring also off the result is 6.
            nPermission = pDWFExportOptions.EnablePrinting
                ? nPermission : nPermission | 2;

            // Markups off adds only 8; the edit/delete setting is then ignored.
            if (!pDWFExportOptions.EnableMarkUps)
            {
                nPermission = nPermission | 8;
            }
            else if (!pDWFExportOptions.EnableEditAndDeleteMarkUps)
            {
                // Markups on but edit/delete off adds 768, i.e. bits 256 and 512 together, never
                // combined with 8.
                nPermission = nPermission | 768;
            }

            return nPermission;
        }

        ///<summary>
        /// check if the 3D canvas is blank
        ///</summary>
        ///<param name="pContext">exporter context</param>
        ///<returns>
        /// true --> there are no loaded models in canvas
        /// false --> there are loaded models in canvas
        ///</returns>
        unsafe bool IsEmptyDocument(CHoopsExporterContext *pContext)
        {
            bool bIsEmpty = false;
            // check if we have any models exported.
            Autodesk.Catalyst.Components.Model.Objects.ModelSheet3D pObj3DCanvas = (Autodesk.Catalyst.Components.Model.Objects.ModelSheet3D)Module1.GetContextDocument(pContext).ActiveModelSheet;
            if (pObj3DCanvas != null)
            {
                Autodesk.Catalyst.Components.Model.Objects.Model pModel = pObj3DCanvas.Model;
                Autodesk.Catalyst.Components.Model.Objects.ComponentDefinition pComponentDef = pModel.ComponentDefinition;
                int nBodies = pComponentDef.Bodies.Count;
                // Empty only when there are no component instances and also no bodies; either kind
                // alone makes the document non-empty.
                if ((pComponentDef.ReferencedComponentInstances.Count < 1) && (nBodies < 1))
                {
                    bIsEmpty = true;
                }
                else
                {
                    bIsEmpty = false;
                }
            }
            else
            {
                // No active 3D sheet counts as an empty document.
                bIsEmpty = true;
            }

            return bIsEmpty;
        }

#pragma warning restore 169

        ///<summary>
        /// Destructor for FIDWFTranslator object.
        ///</summary>
        protected virtual void Dispose(bool bDisposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
