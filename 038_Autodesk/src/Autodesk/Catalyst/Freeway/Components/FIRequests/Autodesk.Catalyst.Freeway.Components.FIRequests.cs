/*
 * Exports a component of a Freeway document to a SAT file as a translator export request. A caller
 * builds the request with or without a version, may change the name tag, occurrence path,
 * material, color and scale options through setters, and then calls Execute. Execute first fills
 * the intermediate FT data from the Freeway data and writes the foreign file only when that step
 * reports success. The options are plain fields with no validation, and disposal forwards to the
 * base class.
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
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    using UnmanagedLibrary = System.IntPtr;

    /// <summary>
    /// Class for exporting SAT models.
    /// </summary>
    public partial class FISATExportRequest : FITranslatorExportRequest
    {
        #region Private Variables

        /// <summary>
        /// Holds the caller's value from the four-argument constructor, or -1 from the
        /// three-argument one.
        /// </summary>
        private int mVersion;                 // The requested SAT version
        private System.Boolean mbExportNameTags;        // Exports name tags as Attributs
        private System.Boolean mbExportOccurencePaths;
        private System.Boolean mbMaterial;
        private System.Boolean mbColor;
        private System.Double mScaleFactor;             // scale factor for export

        #endregion Private Variables

        #region Constructors

        /// <param name="gcDocument"></param>
        /// <param name="gcComponent"></param>
        public FISATExportRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent, System.String openFileName, int version) :
            base(gcDocument, gcComponent, openFileName)
        {
            // All four boolean options start off and the scale starts at 1.0, so a setter call is
            // needed to turn any option on.
            mVersion = version;
            mbExportNameTags = false;
            mbExportOccurencePaths = false;
            mbMaterial = false;
            mbColor = false;
            mScaleFactor = 1.0;
        }

        public FISATExportRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent, System.String openFileName) :
            base(gcDocument, gcComponent, openFileName)
        {
            // This constructor stores -1 as the version and clears the same four flags as the
            // other constructor.
            mVersion = -1;
            mbExportNameTags = false;
            mbExportOccurencePaths = false;
            mbMaterial = false;
            mbColor = false;
        }
        #endregion Constructors

        #region Export Options

        /// <summary>
        /// Each setter overwrites its field with no check, so the last call made before Execute is
        /// the one in effect.
        /// </summary>
        public void SetExportNameTags(System.Boolean bValue)
        {
            mbExportNameTags = bValue;
        }

        public void SetExportMaterial(System.Boolean bValue)
        {
            mbMaterial = bValue;
        }

        public void SetExportColor(System.Boolean bValue)
        {
            mbColor = bValue;
        }

        public void SetExportOccurencePaths(System.Boolean bValue)
        {
            mbExportOccurencePaths = bValue;
        }
        /// <summary>
        /// Any double is stored exactly as given, including zero or a negative value.
        /// </summary>
        public void SetScaleFactor(System.Double bValue)
        {
            mScaleFactor = bValue;
        }
        #endregion Export Options

        #region Methods

        /// <summary>
        /// The save step runs only if populating succeeds. Its return value is dropped, and status
        /// is not written here.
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
        /// The base call sits in finally, so it still runs if cleanup placed in the try block
        /// throws. The non-disposing path forwards false unchanged.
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
