// Stand-in for PowerPoint's automation interop: which messages PowerPoint shows.
namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpAlertLevel
    {
        ppAlertsNone = 1, ppAlertsAll = 2
    }
}
