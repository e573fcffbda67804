/*
 * Keeps either the import options and results or the open options and results, whichever pair the
 * constructor was given, and leaves the other pair null. ImportTex creates one native texture
 * service on the first non-null texture it sees and gives every later image resource to that same
 * service. Both ImportViews overloads first bind the views importer to the shared importer context
 * and to a definition or content object, then hand the resource and identifier to _ImportViews.
 * Dispose releases the texture service.
 */
using System;

namespace Autodesk.Catalyst.Freeway.Components
{
    public partial class FIDWFImporter : System.IDisposable
    {
        // These two fields are mutually exclusive.
        Autodesk.Catalyst.Components.Framework.Objects.Application   m_application;
        /// <summary>
        /// Assigned only by the import constructor, together with m_importResults; both stay null
        /// when the open constructor is used.
        /// </summary>
        Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorImportOptions  m_importOptions;
        Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorImportResults  m_importResults;

        /// <summary>
        /// Assigned only by the open constructor, together with m_openResults; both stay null when
        /// the import constructor is used.
        /// </summary>
        Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorOpenOptions  m_openOptions;
        Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorOpenResults m_openResults;


        /// <summary>
        /// Null until ImportTex first needs a texture service; it is owned here and freed in
        /// Dispose.
        /// </summary>
        unsafe CTextureService* m_pTexService;
        unsafe CHoopsImporterContext* m_pHoopsImporterContext;
        unsafe CHoopsImporter* m_pHoopsImporter;

        // This version handles the options for import.
        public unsafe FIDWFImporter(Autodesk.Catalyst.Components.Framework.Objects.Application application,
                                    Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorImportOptions options,
                                    Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorImportResults results)
        {
            m_importOptions = options;
            m_importResults = results;
            m_application = application;
            m_pTexService = null;
        }

        // This version handles the options for opening a file.
        public unsafe FIDWFImporter(Autodesk.Catalyst.Components.Framework.Objects.Application application,
                                    Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorOpenOptions options, 
                                    Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorOpenResults results)
        {
            m_openOptions = options;
            m_openResults = results;
            m_application = application;
            m_pTexService = null;
        }

#pragma warning disable 169

        // not used
        private void testImport()
        {
        }

        ///<summary>
        /// Imports a texture from a resource
        ///</summary>
        ///<returns>true if the import succeeds; otherwise false></returns>
        unsafe bool ImportTex(DWFToolkit.DWFResource *pTex)
        {
            // if no texture, just do nothing
            if (pTex == null) return true;

            if (m_pTexService == null)
            {
                // If the step inside the try throws, bConstructed stays false and the finally
                // hands this block to Module1.delete, so the allocation does not leak; on success
                // ownership passes to m_pTexService.
                CTextureService *pTexService = (CTextureService *)Module1.@new(96);
                bool bConstructed = false;
                CTextureService *pNewService;

                try
                {
                    if (pTexService != null)
                    {
                        pNewService = Module1.puo(pTexService);
                    }
                    else
                    {
                        // When allocation yields null, m_pTexService stays null and the next call
                        // tries to create the service again.
                        pNewService = null;
                    }
                    bConstructed = true;
                }
                finally
                {
                    if (!bConstructed)
                    {
                        Module1.delete((void*)pTexService);
                    }
                }

                m_pTexService = pNewService;
            }

            Module1.put(m_pTexService, (DWFToolkit.DWFImageResource *)pTex);

            return true;
        }

        ///<summary>
        /// Extracts View information from a resource
        ///</summary>
        unsafe void ImportViews(CViewsImporter *pViewsImporter, DWFToolkit.DWFContentPresentationResource *pRes, DWFToolkit.DWFObjectDefinition *pObjectDefinition, DWFCore.DWFString *kzID)
        {
            Module1.oop(pViewsImporter, m_pHoopsImporterContext, pObjectDefinition);
            _ImportViews(pViewsImporter, pRes, kzID);
        }
        /// <summary>
        /// Differs from the overload above only in binding the views importer to content rather
        /// than an object definition.
        /// </summary>
        unsafe void ImportViews(CViewsImporter *pViewsImporter, DWFToolkit.DWFContentPresentationResource *pRes, DWFToolkit.DWFContent *pContent, DWFCore.DWFString *kzID)
        {
            Module1.oop(pViewsImporter, m_pHoopsImporterContext, pContent);
            _ImportViews(pViewsImporter, pRes, kzID);
        }

#pragma warning restore 169

        ///<summary>
        /// Destructor for FIDWFTranslator object.
        ///</summary>
       protected virtual void Dispose(bool bDisposing)
        {
            unsafe
            {
                if (m_pTexService != null)
                {
                    // Setting the pointer to null on the next line makes a second Dispose call
                    // skip this release.
                    Module1.DisposeTextureService(m_pTexService, 1u);
                    m_pTexService = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
} //end namespace
