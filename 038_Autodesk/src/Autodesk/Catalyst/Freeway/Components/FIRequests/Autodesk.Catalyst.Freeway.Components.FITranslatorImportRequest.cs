/*
 * Abstract base for requests that import a foreign file into a Freeway document. It holds a raw
 * pointer to the imported FT model, the protein materials, the target component node and the
 * inserted component instance, and exposes each through small getters and setters. Subclasses
 * supply LoadForeignDataIntoFTData and override Execute, because the base Execute does nothing.
 * Dispose() runs the disposing path first and then suppresses finalization.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FIRequests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public abstract unsafe partial class FITranslatorImportRequest : Autodesk.Catalyst.Freeway.Components.FreewayFramework.BasicRequestWithComponent, System.IDisposable
    {
        #region Protected Variables
        protected System.String mgcFilename = "";
        #endregion Protected Variables

        /// <summary>
        /// Unmanaged pointer that stays null until SetImportedFTModel stores one.
        /// </summary>
        protected FTModel* mgcImportedFTModel = null;
        #region Getter Functions
        /// <summary>
        /// Returns the stored pointer as void*; the result is null if nothing has been set.
        /// </summary>
        public unsafe void* GetImportedFTModel() { return mgcImportedFTModel; }
        /// <summary>
        /// Despite its name, this overload stores the protein materials, which GetProteinMaterials
        /// returns. It does not touch the FT model pointer.
        /// </summary>
        public void SetImportedFTModel(ProteinMaterial pFTProteinMaterials) { this.mProteinMaterials = pFTProteinMaterials; }
        /// <summary>
        /// The pointer is cast and stored as is, so passing null clears the stored model.
        /// </summary>
        public unsafe void SetImportedFTModel(void* pFTModelAsVoid)
        {
            mgcImportedFTModel = (FTModel*)pFTModelAsVoid;
        }

        public ProteinMaterial GetProteinMaterials() { return this.mProteinMaterials; }

        #endregion

        #region Protected Member Variables
        protected Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument mgcDocument = null; // used in further processes such as Detail Data Tracking
        protected Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent mgcComponent = null; // used in further processes such as Detail Data Tracking
        protected System.Boolean mgcisInsertComponent = false;
        protected PathedObject mTargetComponentNode = null;

        #endregion

        protected Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponentInstance mInsertedComponentInstance = null;
        protected ProteinMaterial mProteinMaterials = null;

        #region Getter Functions
        /// <summary>
        /// Stores the node without any check; a null argument replaces any earlier value.
        /// </summary>
        public void SetTargetComponentNode(PathedObject node) { this.mTargetComponentNode = node; }
        /// <summary>
        /// Returns null unless some code has assigned the field.
        /// </summary>
        public Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponentInstance GetInsertedComponentInstance() { return mInsertedComponentInstance; }
        #endregion

        #region IFTModel Functions
        /// <summary>
        /// Returns true when the foreign data was loaded. Subclass Execute methods use this result
        /// to decide whether to populate the Freeway data.
        /// </summary>
        protected abstract System.Boolean LoadForeignDataIntoFTData();
        #endregion

        public override void Execute(ref Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus status)
        {
            // Intentionally do nothing.
        }

        /// <summary>
        /// The flag is false only on the finalizer path. Neither branch releases anything here, so
        /// subclasses do their own cleanup before calling in.
        /// </summary>
        protected virtual void Dispose(System.Boolean p)
        {
            if (p == false)      // if called from finalizer
            {
                // base.Finalize(); (C# runs the base finalizers itself after a finalizer and forbids the call: CS0250)
            }
        }

        /// <summary>
        /// Sealed, so every subclass keeps this order: dispose with true first, then tell the GC to
        /// skip the finalizer because cleanup has already run.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    };
}
