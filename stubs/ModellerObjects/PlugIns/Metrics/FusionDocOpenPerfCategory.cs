// Stand-in for the modeller's performance metrics: the timed categories of opening a document.
namespace Autodesk.Catalyst.Freeway.PlugIns.Metrics
{
    public enum FusionDocOpenPerfCategory
    {
        Fusion_DocOpenPerf,
    }
}
