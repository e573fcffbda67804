/*
 * Collects body path information for a whole Freeway document, starting at the root component
 * instance of its 3D model. GenerateFlatBodyPathInfo finds the model sheet, seeds an occurrence
 * path with the root instance, picks a scale, and hands off to GetBodyPathInfoRecursive, which
 * fills the caller's unmanaged body and mesh lists. StripInstanceIndexFromString trims the
 * trailing instance index from an occurrence name. Two static maps link components and file names
 * in both directions, and every user of the class shares them.
 */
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
using Autodesk.Catalyst.Components.Math;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.ModelTransaction;
using Autodesk.Catalyst.Components.ModelTransaction.Objects;
using Autodesk.Catalyst.Components.ProteinMaterialUtility;
using Autodesk.Catalyst.Components.Storage;
using Autodesk.Catalyst.Freeway.Components.FIBodyModificationRequests;
using Autodesk.Catalyst.Freeway.Components.FICleanupRequests;
using Autodesk.Catalyst.Freeway.Components.FICommonTools;
using Autodesk.Catalyst.Freeway.Components.FIDWF;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDWG;
using Autodesk.Catalyst.Freeway.Components.FIEntityTrackingUtil;
using Autodesk.Catalyst.Freeway.Components.FIExportOptions;
using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.FIReconstructionExportOptions;
using Autodesk.Catalyst.Freeway.Components.FIReconstructionOptions;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.CustomBodies;
using Autodesk.Catalyst.Freeway.PlugIns.CustomComponents;
using Autodesk.Catalyst.Freeway.PlugIns.CustomFeatures;
using Autodesk.Catalyst.Freeway.PlugIns.CustomProperties;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayExceptions;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public partial class FITranslatorUtil
    {
        /// <summary>
        /// Static, so this map lives for the whole process and is shared by all callers. The next
        /// map holds the same link keyed the other way round, from file name to component.
        /// </summary>
        private static System.Collections.Generic.Dictionary<Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent, System.String> s_gcComponentToFileNameMap = new System.Collections.Generic.Dictionary<Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent, System.String>();
        private static System.Collections.Generic.Dictionary<System.String, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent> s_gcFileNameToComponentMap = new System.Collections.Generic.Dictionary<System.String, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent>();

        /// <summary>
        /// allBodies and allMeshBodiesTransformed are unmanaged lists that belong to the caller and
        /// are filled by the recursive walk. eFlags is passed through unchanged.
        /// </summary>
        unsafe internal static void GenerateFlatBodyPathInfo(FreewayDocument fwdocument, int eFlags, std.BodyList* allBodies, std.MeshBodyList* allMeshBodiesTransformed, bool applyScale)
        {

            ModelSheet3D model3D = null;

            // The loop stops at the first ModelSheet3D it finds, so any later 3D sheets are not
            // used.
            foreach (Sheet viewSheet in fwdocument.Sheets)
            {
                model3D = viewSheet as ModelSheet3D;
                if (model3D != null)
                {
                    break;
                }
            }
            ComponentInstance gcComponentInstance = model3D.Model.ComponentInstance;

            // The path starts out holding only the root instance, and the recursion receives it
            // together with that same instance.
            FreewayOccurrencePath pMgOc = new FreewayOccurrencePath();
            pMgOc.Push(gcComponentInstance);

            // With applyScale set, the factor comes from the document's length units, converting
            // between meters and the display unit. Without it, 1.0 is passed, so the two calls
            // differ only in that argument.
            if (applyScale)
            {
                double scale = fwdocument.Units.GetLengthUnitConversionFactor(LengthUnit.Meter, fwdocument.Units.LengthDisplayUnit);
                GetBodyPathInfoRecursive(gcComponentInstance, pMgOc, eFlags, allBodies, allMeshBodiesTransformed, scale);
            }
            else
            {
                GetBodyPathInfoRecursive(gcComponentInstance, pMgOc, eFlags, allBodies, allMeshBodiesTransformed, 1.0);
            }
        }

        /// <summary>
        /// Removes the last colon and everything after it.
        /// </summary>
        static private string StripInstanceIndexFromString(string strInstName)
        {
            string result = strInstName;
            // LastIndexOf finds the final colon, so only the last segment is removed: "Bolt:3"
            // gives "Bolt", "A:B:2" gives "A:B", and a name with no colon comes back unchanged.
            int nInstanceIndexPosition = strInstName.LastIndexOf(":");
            if (nInstanceIndexPosition >= 0)
            {
                result = strInstName.Substring(0, nInstanceIndexPosition);
            }
            return result;
        }

    }
}
