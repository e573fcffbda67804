// Stand-in for the usage telemetry library's facade. Nothing is sent anywhere: each event is
// written to the trace listeners, and the facade is active between Initialize and Uninitialize.
using System;
using System.Diagnostics;

namespace MC3DotNetWrapper
{
    public static class mgMLFacade
    {
        private static bool sInitialized;

        private static void Record(string what, object details)
        {
            if (sInitialized)
                Trace.WriteLine(what + ": " + details, "MC3");
        }

        public static void Initialize(mgMLWaypoint waypoint, string upiPath, string mapFilePath, string applicationGUID, int lcid,
            uint crashCount, long uptime, long calUptime, MC3_MODE_MANAGED mode, string release)
        {
            sInitialized = true;
            Record("initialize", string.Format("{0} lcid={1} crashes={2} uptime={3} caluptime={4}", waypoint, lcid, crashCount, uptime, calUptime));
        }

        public static void UpdateLanguage(int lcid, string resDllPath)
        {
            Record("language", lcid);
        }

        public static void CommonFileCreate(string fileExtension, string createAction, object reserved)
        {
            Record("file create", fileExtension + " " + createAction);
        }

        public static void CommonFileInput(string fileExtension, int fileSizeBytes, bool isNetworkPath,
            int num2dObjects, int num3dObjects, int numAnnotationObjects, int numUnknownObjects,
            int numDistinctXRefs, int numXRefInstances, int numDistinctImageRefs, int numImageRefInstances,
            string prevOpenProductLine, string prevOpenProductRelease, string prevOpenProductLicenseFeatureName, object reserved)
        {
            Record("file input", fileExtension + " " + fileSizeBytes);
        }

        public static void WaypointReached(mgMLWaypoint waypoint)
        {
            Record("waypoint", waypoint);
        }

        public static void OnCrash(mgMLWaypoint waypoint, uint crashCount, long uptime, long calUptime)
        {
            Record("crash", string.Format("{0} crashes={1}", waypoint, crashCount));
        }

        public static void Uninitialize(mgMLWaypoint waypoint)
        {
            Record("uninitialize", waypoint);
            sInitialized = false;
        }

        public static void DisplayOptInDialog(IntPtr handle, bool notifyNextTime)
        {
        }

        public static bool IsMC3Active()
        {
            return sInitialized;
        }

        public static bool IsMC3Initialized()
        {
            return sInitialized;
        }
    }
}
