/*
 * Connects the application to an external CFD importer plugin through COM late binding.
 * CFDWrapper_InitPlugin creates the plugin from a CLSID and returns its Type and instance. Callers
 * pass that pair into every other CFDWrapper_ method and into IsAutodeskCFDSimulationEnabled, so
 * the class itself keeps no plugin state. The export path writes the model's root component as an
 * enhanced SAT file, scaled against millimeters and named by swapping the document's extension for
 * .fsat. CFDWrapper_ImportSat asks the plugin to import a SAT file and turns the plugin's status
 * code into a user-facing message.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Commands.Simulation;
using Autodesk.Catalyst.Freeway.Components.Application.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.UI.ApplicationCommands.Properties;
using Autodesk.Catalyst.Freeway.UI.CommandFramework;

namespace Autodesk.Catalyst.Freeway.UI.ApplicationCommands
{
    #region CFDSimulationUtils

    /// <summary>
    /// Has only static members, and every plugin-facing method receives the Type and instance
    /// produced by CFDWrapper_InitPlugin as arguments.
    /// </summary>
    public class CFDSimulationUtils
    {
        public static FreewayStatus ExportEnhancedSatForCFDApp(FreewayDocument freewayDocument, String filePath)
        {
            // Conversion factor between the document's display length unit and millimeters. It is
            // handed to the SAT writer through SetScaleFactor so the written lengths do not depend
            // on the unit chosen for display.
            double scaleFactor = freewayDocument.Units.GetLengthUnitConversionFactor(freewayDocument.Units.LengthDisplayUnit, LengthUnit.Millimeter);

            // The `as` cast yields null instead of throwing when the model's definition is not a
            // FreewayComponent, and that null is passed on to the request.
            FreewayComponent rootComponent = freewayDocument.Sheet3D.Model.ComponentDefinition as FreewayComponent;

            // Export Enhanced SAT
            FISATExportRequest exportRequest = new FISATExportRequest(freewayDocument, rootComponent, filePath, -1);

            // Set true or false on these write parameters //
            exportRequest.SetExportNameTags(true);
            // Material, color, occurrence paths and name tags are all switched on, so the file
            // carries per-part data alongside the geometry.
            exportRequest.SetExportMaterial(true);
            exportRequest.SetExportColor(true);
            exportRequest.SetExportOccurencePaths(true);
            exportRequest.SetScaleFactor(scaleFactor);

            // Execute fills this status by reference, and it is returned without being inspected,
            // so the caller decides how to react to a failed export.
            FreewayStatus freewayStatus = new FreewayStatus();
            exportRequest.Execute(ref freewayStatus);
            return freewayStatus;
        }

        public static String GetFileNameForEnhancedSat(FreewayDocument freewayDocument)
        {
            string fileName = freewayDocument.Storage.Filename;
            // An unsaved document has an empty Filename, which is returned unchanged, so an empty
            // result means there is no path to derive from.
            if (fileName != String.Empty)
            {
                // Only the last extension is replaced: C:\Parts\bracket.dwg becomes
                // C:\Parts\bracket.fsat, and a name with no extension gets .fsat appended.
                fileName = Path.ChangeExtension(fileName, ".fsat");
            }
            return fileName;
        }

        /// <summary>
        /// Returns true only when both a Type and an instance were obtained. Any exception is
        /// traced, and the out values then come back as a null pair.
        /// </summary>
        public static bool CFDWrapper_InitPlugin(Guid clsId, out Type type, out object obj)
        {
            type = null;
            obj = null;
            try
            {
                type = Type.GetTypeFromCLSID(clsId);
                obj = Activator.CreateInstance(type);
            }
            catch (Exception e)
            {
                type = null;
                obj = null;
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
            finally
            {
                // Normalizes partial results, such as a resolved Type with no instance, so the two
                // out values are either both set or both null.
                if (type == null || obj == null)
                {
                    type = null;
                    obj = null;
                }
            }
            return (type != null && obj != null);
        }


        /// <summary>
        /// Invokes the plugin's ImportSat by name with the path and a status slot. Returns null on
        /// success; otherwise it returns a localized message chosen by the status and by whether
        /// the command is the CFD or the CFDWS variant.
        /// </summary>
        public static string CFDWrapper_ImportSat(SimulationUsingCFDApplication simulationCFDCommand, bool? fusionImporterExists, Type fusionImporterType, object fusionImporterPlugIn, String filePath)
        {
            // The modifier marks the second argument as by-reference, so the plugin can write its
            // status back into args[1]; the path goes in by value.
            ParameterModifier modifier = new ParameterModifier(2);
            modifier[0] = false;
            modifier[1] = true;

            ParameterModifier[] modifiers = new ParameterModifier[] { modifier };

            object[] args = new object[2];
            args[0] = filePath;
            // Seeded with a boxed 0, so the int cast in the finally block still works if the call
            // throws before writing a status.
            args[1] = 0;
            string errorMessage = null;

            try
            {
                fusionImporterType.InvokeMember("ImportSat",
                    BindingFlags.InvokeMethod,
                    null,
                    fusionImporterPlugIn,
                    args,
                    modifiers,
                    null,
                    null);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
            finally
            {
                // Runs whether or not the invocation threw, so a failed call still produces a
                // message from whatever status args[1] holds.
                int invokeResult = (int)args[1];

                switch (invokeResult)
                {
                    case (int)TFSATSTATUS.TFSATSTATUS_APP_INIT_FAILURE:
                        if (simulationCFDCommand is SimulateUsingCFD)
                        {
                            errorMessage = Resources.IDS_CFD_CMD_MSG_ERR_APP_NOT_FOUND;
                        }
                        else if (simulationCFDCommand is SimulateUsingCFDWS)
                        {
                            errorMessage = Resources.IDS_CFDWS_CMD_MSG_ERR_APP_NOT_FOUND;
                        }
                        break;

                    case (int)TFSATSTATUS.TFSATSTATUS_BUSY:
                        if (simulationCFDCommand is SimulateUsingCFD)
                        {
                            errorMessage = Resources.IDS_CFD_CMD_MSG_ERR_APP_BUSY;
                        }
                        else if (simulationCFDCommand is SimulateUsingCFDWS)
                        {
                            errorMessage = Resources.IDS_CFDWS_CMD_MSG_ERR_APP_BUSY;
                        }
                        break;

                    case (int)TFSATSTATUS.TFSATSTATUS_SUCCESS:
                        // No status message to return.
                        break;

                    // Any status other than the three named ones gets the same app-not-found
                    // message as an initialization failure.
                    default:
                        if (simulationCFDCommand is SimulateUsingCFD)
                        {
                            errorMessage = Resources.IDS_CFD_CMD_MSG_ERR_APP_NOT_FOUND;
                        }
                        else if (simulationCFDCommand is SimulateUsingCFDWS)
                        {
                            errorMessage = Resources.IDS_CFDWS_CMD_MSG_ERR_APP_NOT_FOUND;
                        }
                        break;
                }
            }

            // The plugin always uses WS.
            if (errorMessage != null && errorMessage.Contains(" WS"))
                errorMessage = errorMessage.Replace(" WS", " 360");

            // Null means success. It also results from any status when the command is neither
            // SimulateUsingCFD nor SimulateUsingCFDWS, since no branch assigns a message for other
            // command types.
            return errorMessage;
        }

        /// <summary>
        /// Asks the plugin whether it can currently accept a pushed model. A failed call, including
        /// one made with a null Type, is traced and reported as false instead of being thrown.
        /// </summary>
        public static bool CFDWrapper_IsPushingPossible(bool? fusionImporterExists, Type fusionImporterType, object fusionImporterPlugIn)
        {
            try
            {
                object result = fusionImporterType.InvokeMember("IsPushingPossible",
                                                                BindingFlags.InvokeMethod,
                                                                null,
                                                                fusionImporterPlugIn,
                                                                null);
                // Convert.ToBoolean accepts a boxed bool as well as numeric results, where any
                // nonzero value counts as true.
                return Convert.ToBoolean(result);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
            return false;
        }

        public static void CFDWrapper_SetFusionProductInformation(ApplicationInformation appInfo, bool? fusionImporterExists, Type fusionImporterType, object fusionImporterPlugIn)
        {
            // The plugin is called only when the flag is explicitly true and appInfo exists; a
            // null flag counts as unknown and skips the call.
            if (fusionImporterExists != null && fusionImporterExists.Value && appInfo != null)
            {
                // All three arguments are marked by value, so nothing is read back from args
                // afterwards.
                ParameterModifier modifier = new ParameterModifier(3);
                modifier[0] = false;
                modifier[1] = false;
                modifier[2] = false;
                ParameterModifier[] modifiers = new ParameterModifier[] { modifier };

                object[] args = new object[3];
                args[0] = appInfo.CopyrightName;
                args[1] = appInfo.ProductReleaseVersion;
                args[2] = appInfo.MajorVersion.ToString() + "."
                    + appInfo.MinorVersion.ToString() + "."
                    + appInfo.BuildVersion.ToString() + "."
                    + appInfo.RevisionVersion.ToString();

                try
                {
                    fusionImporterType.InvokeMember("SetFusionProductInformation",
                        BindingFlags.InvokeMethod,
                        null,
                        fusionImporterPlugIn,
                        args,
                        modifiers,
                        null,
                        null);
                }
                catch (Exception e)
                {
                    // Failures are only traced, so the caller cannot tell whether the plugin
                    // received the product information.
                    System.Diagnostics.Trace.WriteLine(e.ToString());
                }
            }
        }

        /// <summary>
        /// Runs its checks in order and returns false at the first one that fails: no active
        /// document, importer known to be absent, plugin refusing a push, then an empty model.
        /// </summary>
        public static bool IsAutodeskCFDSimulationEnabled(SimulationUsingCFDApplication simulationCFDCommand, bool? fusionImporterExists, Type fusionImporterType, object fusionImporterPlugIn)
        {
            if (simulationCFDCommand.Application.ActiveDocument == null)
            {
                return false;
            }
            FreewayDocument doc = simulationCFDCommand.Application.ActiveDocument
                                  as FreewayDocument;

            // Only an explicit false stops here. A null flag falls through to the plugin query,
            // which reports false if the call fails.
            if (fusionImporterExists == false)
            {
                return false;
            }

            if (!CFDWrapper_IsPushingPossible(fusionImporterExists, fusionImporterType, fusionImporterPlugIn))
            {
                return false;
            }

            // The volume test applies only when the tagging manager's active document cookie
            // matches this document. Otherwise, a model with no root component or zero volume
            // still enables simulation.
            if (FITagUtil.GetActivateTaggingManagerDocument() == doc.Cookie)
            {
                if (doc.RootComponent == null || doc.RootComponent.HasZeroVolume(true))
                {
                    return false;
                }
            }

            return true;
        }
    }

    #endregion

}
