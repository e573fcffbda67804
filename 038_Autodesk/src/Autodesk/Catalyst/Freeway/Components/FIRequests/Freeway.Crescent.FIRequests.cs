/*
 * Exports a component of a Freeway document to an STL file as a translator export request. The
 * request is built either with a caller-given version or, through the three-argument constructor,
 * with -1 in its place, and the document, component and file name go to the export base. Execute
 * first fills the intermediate FT data from the Freeway data and writes the foreign file only when
 * that step succeeds. No other state is kept here, and disposal forwards to the base class.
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
using Autodesk.Catalyst.Freeway.Components.FIAnimationModel;
using Autodesk.Catalyst.Freeway.Components.FICommonTools;
using Autodesk.Catalyst.Freeway.Components.FICommonUtility;
using Autodesk.Catalyst.Freeway.Components.FIConstraints;
using Autodesk.Catalyst.Freeway.Components.FIDWF;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIExportOptions;
using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.FIFeatures;
using Autodesk.Catalyst.Freeway.Components.FIFrame;
using Autodesk.Catalyst.Freeway.Components.FIJoints;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIReconstructionExportOptions;
using Autodesk.Catalyst.Freeway.Components.FIReconstructionOptions;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;
using Autodesk.Catalyst.Freeway.Components.FIWeldment;
using Autodesk.Catalyst.Freeway.PlugIns.CustomBodies;
using Autodesk.Catalyst.Freeway.PlugIns.CustomComponents;
using Autodesk.Catalyst.Freeway.PlugIns.CustomFeatures;
using Autodesk.Catalyst.Freeway.PlugIns.CustomProperties;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using System.Runtime.ExceptionServices;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    using UnmanagedLibrary = System.IntPtr;

    /// <summary>
    /// Class for exporting STL files.
    /// </summary>
    public partial class FISTLExportRequest : FITranslatorExportRequest
    {
        #region Private Variables

        /// <summary>
        /// Set once in a constructor and never changed afterwards in this class.
        /// </summary>
        private int mVersion;

        #endregion Private Variables

        #region Constructors

        /// <param name="gcDocument">The document to export.</param>
        public FISTLExportRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent, System.String openFileName, int version) : 
            base(gcDocument, gcComponent, openFileName)
        {
            // The caller's version is stored without any range check.
            mVersion = version;
        }

        public FISTLExportRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent, System.String openFileName) : 
            base(gcDocument, gcComponent, openFileName)
        {
            // The three-argument constructor stores -1 here instead of a caller value.
            mVersion = -1;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// The save step runs only after a successful populate. Its return value is ignored and
        /// status is not written, so this method reports no failure itself.
        /// </summary>
        public override void Execute(ref Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus status)
        {
            if (PopulateFTDataFromFreewayData())
            {
                SaveFTDataToForeignData();
            }
        }
        #endregion

        /// <summary>
        /// Both branches forward the disposing flag unchanged. The base call sits in finally, so it
        /// still runs if cleanup placed in the try block throws.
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
