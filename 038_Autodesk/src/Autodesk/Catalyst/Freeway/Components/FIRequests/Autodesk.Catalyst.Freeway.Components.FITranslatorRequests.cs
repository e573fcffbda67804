using System;
using System.Collections.Generic;
using ASM;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.IO;
using Autodesk.Catalyst.Components.Core.IO.Enhanced;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Utility;
using Autodesk.Catalyst.Components.Materials;
using Autodesk.Catalyst.Components.Math;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.ModelTransaction;
using Autodesk.Catalyst.Components.ModelTransaction.Objects;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;
using Autodesk.Catalyst.Components.Storage;
using Autodesk.Catalyst.Freeway.Components.FIDWF;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System.Runtime.ExceptionServices;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Base for requests that write the document's model out to a foreign file. Subclasses supply
    /// the save step, and the model pointer they work on starts null and is set only through
    /// SetFTModel.
    /// </summary>
    public abstract unsafe class FITranslatorExportRequest : Autodesk.Catalyst.Freeway.Components.FreewayFramework.FIModificationRequest
    {
        protected Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument mgcDocument;
        protected System.String mgcFilename = "";
        /// <summary>
        /// Unmanaged pointer to the model being exported. This class never frees it, so whoever
        /// passes it in through SetFTModel keeps ownership.
        /// </summary>
        protected FTModel* mgcExportedFTModel;
        /// <summary>
        /// Hands back the raw pointer, which is null until SetFTModel is called with a non-null
        /// value.
        /// </summary>
        public unsafe void* GetFTModel() { return mgcExportedFTModel; }
        #region IFTModel Abstract Functions
        /// <summary>
        /// Writes the prepared model data to the target file and returns whether the save
        /// succeeded.
        /// </summary>
        protected abstract bool SaveFTDataToForeignData();
        #endregion

        #region Setter Functions
        /// <summary>
        /// Stores the model pointer. A null argument clears the stored pointer, and any other value
        /// is reinterpreted as an FTModel pointer with no type check.
        /// </summary>
        public unsafe void SetFTModel(void* pExportedFTModel)
        {
            if (pExportedFTModel == null)
            {
                mgcExportedFTModel = null;
            }
            else
            {
                mgcExportedFTModel = ((FTModel*)pExportedFTModel);
            }
        }
        #endregion

        /// <summary>
        /// The third base argument is false, so these requests are kept off the undo stack.
        /// </summary>
        public FITranslatorExportRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent, System.String strFileName) : base(gcDocument, gcComponent, false)
        {
            // The bool is false, because translators won't undo/redo (Done to reduce memory consumption/Undo Stack size)

            mgcFilename = strFileName;
            mgcDocument = gcDocument;
            // Stays null until a caller supplies a model, so GetFTModel returns null for a freshly
            // built request.
            mgcExportedFTModel = null;
        }

        public override void Execute(ref Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus status)
        {
            // We intentionally do nothing in the base class, so subclasses don't have to call us.
        }

        /// <summary>
        /// The attribute lets this method see corrupted-state exceptions raised from unmanaged code
        /// during disposal.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(System.Boolean p)
        {
            if (p)
            {
                // The empty try with a finally guarantees that base disposal runs, and the finally
                // block cannot be interrupted by a thread abort.
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Let the base class manage disposal
                base.Dispose(false);
            }
        }
    }
}

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    using UnmanagedLibrary = System.IntPtr;

    /// <summary>
    /// Class for exporting DWF files.
    /// </summary>
    public class FIDWFExportRequest : FITranslatorExportRequest
    {
        #region Private Variables

        private Autodesk.Catalyst.Components.Framework.Objects.Application mApplication;
        private Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorExportOptions mExportOptions;
        private Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorSaveOptions mSaveOptions;

        #endregion Private Variables

        #region Constructors

        /// <param name="app">The Catalyst translation application component.</param>
        /// <param name="options">The translator save options for saving the document.</param>
        public FIDWFExportRequest(Autodesk.Catalyst.Components.Framework.Objects.Application app, Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorSaveOptions options)
            : base((FreewayDocument)options.Document, (FreewayComponent)((ModelSheet3D)((FreewayDocument)options.Document).Sheet3D).Model.ComponentDefinition, options.FileName)
        {
            // The application object is used in Execute to build the exporter.
            mApplication = app;
            // Only this constructor sets the save options. Execute passes them to the exporter
            // when no export options were given.
            mSaveOptions = options;
        }

        public FIDWFExportRequest(Autodesk.Catalyst.Components.Framework.Objects.Application app, Autodesk.Catalyst.Components.Interfaces.Framework.TranslatorExportOptions options)
            : base((FreewayDocument)options.Document, (FreewayComponent)((ModelSheet3D)((FreewayDocument)options.Document).Sheet3D).Model.ComponentDefinition, options.FileName)
        {
            mApplication = app;
            mExportOptions = options;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Runs the whole export through the exporter inside a using block, so the exporter is
        /// disposed even when Export throws.
        /// </summary>
        public override void Execute(ref Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus status)
        {
            // DWF should NEVER be able to do undo (because that is what FTModel is for)
            // Also, the DWF always should contain the ENTIRE assembly, not just the selection.
            using (FIDWFExporter exporter = (mExportOptions != null) ? new FIDWFExporter(mApplication, mExportOptions) : new FIDWFExporter(mApplication, mSaveOptions))
            {
                if (!exporter.Export())
                {
                    // A false result from Export only reports the generic DWF failure code, with
                    // no more detail, and adds it to the caller's status.
                    var code = new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayErrorCode(Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_DWF_UNKNOWN_FAILURE);
                    status.AddStatusCode(code);
                }
            };
        }
        #endregion

        #region IFTModel Virtual Functions
        /// <summary>
        /// Always returns true, because the DWF exporter reads the document itself and needs no
        /// model data prepared ahead of time.
        /// </summary>
        protected unsafe override System.Boolean PopulateFTDataFromFreewayData()
        {
            return true;
        }

        protected override System.Boolean SaveFTDataToForeignData()
        {
            // Don't do anything. Actual save will occur in Execute and we don't get a FTModel passed to us
            // (or at least would have to generate it ourselves since we can't get it done in Undo/Redo)
            return true;
        }
        #endregion

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool p)
        {
            if (p)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Let the base class manage disposal
                base.Dispose(false);
            }
        }

    }
}


namespace ASM
{
    // Note: ASM classes are Unmanaged objects declared as "struct" so they are copied upon assignment and 
    //       passed upon function calls. We can only manipulate them in unmanaged code
    //       (This also applies to custom unmanaged code we define)

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 112)]
    internal unsafe struct transf
    {          // sizeof = 112
        private long matrixData;
        //
        // Overloaded operators
        //
        public static unsafe void CopyFrom(transf* destination, transf* source)
        {
            Module1.ccb(destination, source);
        }
    };

}
