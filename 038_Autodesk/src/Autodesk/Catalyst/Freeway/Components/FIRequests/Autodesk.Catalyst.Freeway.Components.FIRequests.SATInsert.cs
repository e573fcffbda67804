/*
 * Imports a SAT model into a given document and component as a translator import request. The
 * constructor keeps the file name and the insert flag, and also hands all four arguments to the
 * import base class. Execute works in two stages: it loads the foreign file into the intermediate
 * FT data, and only when that load reports success does it fill the Freeway data from it. Disposal
 * adds no cleanup of its own and forwards to the base class.
 */
using System;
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

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    using UnmanagedLibrary = System.IntPtr;

    /// <summary>
    /// Class for importing SAT models.
    /// </summary>
    public partial class FISATInsertComponentRequest : FITranslatorImportRequest
    {

        #region Private Variables

        /// <summary>
        /// Separate copy of the constructor's file name; the base class receives the same string
        /// through its own constructor.
        /// </summary>
        private String mgcSatFileName;                        // The filename of the imported SAT used when Executing.
        private System.Boolean mbisInsertComponent;             // import as standalone or inserted

        #endregion Private Variables

        #region Constructors

        /// <param name="gcFreewayDocument">The document where SAT model should be inserted.</param>
        public FISATInsertComponentRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcFreewayDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcFreewayComponent, System.String openFileName, System.Boolean isInsertComponent) : 
            base(gcFreewayDocument, gcFreewayComponent, openFileName, isInsertComponent)
        {
            // Both fields are set once here and are not changed anywhere else in this class.
            mgcSatFileName = openFileName;
            mbisInsertComponent = isInsertComponent;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The populate stage is skipped when loading returns false, and this method does not write
        /// to status.
        /// </summary>
        public override void Execute(ref Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus status)
        {
            if (LoadForeignDataIntoFTData())
            {
                PopulateFreewayDataFromFTData();
            }
        }

        public virtual void ExecuteForPreview()
        {
            // We intentionally do nothing in the base class, so subclasses don't have to call us.
        }

        #endregion Methods

        /// <summary>
        /// Both branches forward the same disposing flag to the base. The base call sits in
        /// finally, so it still runs if cleanup placed in the try block throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(System.Boolean p)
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
