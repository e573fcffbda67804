namespace Autodesk.Catalyst.Freeway.Components.FIInventorRequests
{
    /// <summary>
    /// The translator's hold on the host modeller's conversion server (Live DS).
    /// </summary>
    public class FIInventorTranslatorUtil
    {
        /// <summary>Shuts the conversion server down.</summary>
        public static void StopLIDS()
        {
            // The conversion server is the host modeller's and is not in this build; the import
            // request starts none, so there is none to stop.
        }
    }
}
