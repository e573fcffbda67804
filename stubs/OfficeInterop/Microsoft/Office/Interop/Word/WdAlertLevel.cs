// Stand-in for Word's automation interop: which messages Word shows.
namespace Microsoft.Office.Interop.Word
{
    public enum WdAlertLevel
    {
        wdAlertsNone = 0, wdAlertsMessageBox = -2, wdAlertsAll = -1
    }
}
