/*
 * Forwards usage and crash telemetry to the mgMLFacade wrapper. Initialize sets up the facade: it
 * loads crash and uptime counters from the registry through RegistryManager, passes the UPI config
 * and map file paths beside this assembly, and points the facade at a culture-specific resource
 * DLL. Instance methods then report file and command waypoints. Either Uninitialize or the static
 * OnCrash sends a shutdown waypoint that ends the session.
 */
using System;
using System.Reflection;
using System.IO;
using Autodesk.Catalyst.Components.Core.Localization;
using MC3DotNetWrapper;
using Autodesk.Catalyst.Components.Core.Utility;    

namespace Autodesk.Catalyst.Components.Infrastructure
{
    public class CIPManager
    {
        ApplicationInformation mAppInfo;
        RegistryManager mRegistryManager;
        public CIPManager(ApplicationInformation appInfo)
        {
            mAppInfo = appInfo;
            mRegistryManager = new RegistryManager(appInfo);
        }

        public void Initialize()
        {
            // The startup waypoint is handed to the facade together with the initial counters.
            mgMLWaypoint waypoint = new mgMLWaypoint("COMMON.STARTUP");                      

            string upiPath = GetUPIPath();
            string mapFilePath = GetMapFilePath();

            string applicationGUID = "{00000000-0000-0000-0000-000000000000}";
            string releaseString = "000-000000";

            int lcid = LocalizationUtils.CurrentUICulture.LCID;

            // The registry stores the count as an int; non-negative values are unchanged by the
            // cast to uint.
            uint crashcount = (uint)mRegistryManager.GetCrashCount();
            long uptime = 0;
            long caluptime = 0;

            mRegistryManager.GetUptimeData(out uptime, out caluptime);
            mgMLFacade.Initialize(waypoint, upiPath, mapFilePath, applicationGUID, lcid, crashcount, uptime, caluptime, MC3_MODE_MANAGED.MC3_PRODUCTION_MODE, releaseString);

            // Get the Wrapper Assembly's Folder 
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            string parentPath = Path.GetDirectoryName(myAssembly.Location);

            string culture = LocalizationUtils.CurrentUICulture.Name;
            // For the en-US UI culture this resolves to <assembly dir>\en-US, so the resource path
            // below becomes <assembly dir>\en-US\MC3Res.dll.
            string prmLocaleDir = parentPath + "\\" + culture;

            // We have the resource dll in by default in the same folder. Linking it right now to the calibration DLL in the same folder path.
            string resDllPath = prmLocaleDir + "\\MC3Res.dll";

            mgMLFacade.UpdateLanguage(lcid, resDllPath);
        }

        public void CommonFileCreate(string fileExtension, string createAction)
        {
            mgMLFacade.CommonFileCreate(fileExtension, createAction, null);
        }        

        public void CommonFileInput(string fileExtension, int fileSizeBytes, bool isNetworkPath,
            int num2dObjects, int num3dObjects, int numAnnotationObjects, int numUnknownObjects,
            int numDistinctXRefs, int numXRefInstances, int numDistinctImageRefs, int numImageRefInstances,
            string prevOpenProductLine,
            string prevOpenProductRelease,
            string prevOpenProductLicenseFeatureName)
        {
            mgMLFacade.CommonFileInput(fileExtension, fileSizeBytes, isNetworkPath,
                num2dObjects, num3dObjects, numAnnotationObjects, numUnknownObjects,
                numDistinctXRefs, numXRefInstances, numDistinctImageRefs, numImageRefInstances,
                prevOpenProductLine, 
                prevOpenProductRelease,
                prevOpenProductLicenseFeatureName,
                null);
        }

        /// <summary>
        /// Wraps one command as a CatalystCommand waypoint holding a single state with two
        /// attributes: how the command was invoked and its name.
        /// </summary>
        public void WaypointReached(string invokemethod, string commandname)
        {
            mgMLWaypoint waypoint = new mgMLWaypoint("CatalystCommand");            
            mgMLState state = new mgMLState("ExecutionContext_STATE");            
            mgMLAttribute invokedby = new mgMLAttribute("ExecutionContext", invokemethod);            
            mgMLAttribute commandName = new mgMLAttribute("CommandName",commandname);             
            state.AddAttribute(invokedby);
            state.AddAttribute(commandName);
            waypoint.AddState(state);
            mgMLFacade.WaypointReached(waypoint);
        }

        // uses static methods of our MLFacade to send the CrashReport
        public static void OnCrash(ApplicationInformation appInfo)
        {
            // Built from ApplicationInformation alone so the crash path can call it without an
            // instance. It reads fresh counters from the registry, reports the crash, then shuts
            // the facade down with a shutdown waypoint.
            mgMLWaypoint waypoint = new mgMLWaypoint("COMMON.CRASH");
            long uptimeCount, uptimecount;
            RegistryManager registryManager = new RegistryManager(appInfo);
            registryManager.GetUptimeData(out uptimeCount, out uptimecount);
            UInt32 crashCount = (UInt32)registryManager.GetCrashCount();                        
            mgMLFacade.OnCrash(waypoint, crashCount, uptimeCount, uptimecount);

            mgMLWaypoint waypoint1 = new mgMLWaypoint("COMMON.SHUTDOWN");
            mgMLFacade.Uninitialize(waypoint1);
        }

        public void DisplayOptInDialog(System.IntPtr handle, bool notifynexttime)
        {
            mgMLFacade.DisplayOptInDialog(handle, notifynexttime);
        }

        public bool IsActive()
        {
            return mgMLFacade.IsMC3Active();
        }

        public bool IsInitialized()
        {
            return mgMLFacade.IsMC3Initialized();
        }

        public void Uninitialize()
        {
            mgMLWaypoint waypoint = new mgMLWaypoint("COMMON.SHUTDOWN");
            mgMLFacade.Uninitialize(waypoint);
        }

        string GetUPIPath()
        {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path += @"\UPI\upiconfig.xml";
            return path;
        }
        /// <summary>
        /// Uses ApplicationInformation.ShortName directly, with no fallback for an empty name.
        /// </summary>
        string GetMapFilePath()
        {
            // Get the assembly path
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path = path + "\\" + mAppInfo.ShortName + ".mlm";
            return path;
        } 
    }
}
