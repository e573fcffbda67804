using System.IO;
using System.Diagnostics;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    /// <summary>
    /// Writes a feature's debug dump to a text file and opens it for viewing.
    /// </summary>
    public class FeatureDebugRequest : Request
    {
        // private member vars
        private FreewayFeature mFreewayFeature;

        public FeatureDebugRequest(FreewayFeature freewayFeature)
        {
            mFreewayFeature = freewayFeature;
        }

        public override void Execute(ref FreewayStatus status)
        {
            // writes the dump to featureDump.txt and opens it in Notepad
            string dump = mFreewayFeature.DebugDump();
            // The relative path resolves against the process working directory, and each run
            // overwrites the previous dump.
            File.WriteAllText("featureDump.txt", dump);
            Process.Start("Notepad.exe", "featureDump.txt");
        }
    } // end class FeatureDebugRequest
} // end namespace
