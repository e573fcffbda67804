/*
 * Exposes the fixed trace category name "Plugins" as a read-only property.
 */
namespace PriveRo.Syvotro.Common.SolverAPI
{
    public static class PluginTraceCategory
    {
        public static string Category
        {
            get { return "Plugins"; }
        }
    }
}
