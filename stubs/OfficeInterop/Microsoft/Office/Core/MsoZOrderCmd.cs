// Stand-in for Office (shared types)'s automation interop: moves in the drawing order.
namespace Microsoft.Office.Core
{
    public enum MsoZOrderCmd
    {
        msoBringToFront = 0, msoSendToBack = 1, msoBringForward = 2, msoSendBackward = 3, msoBringInFrontOfText = 4, msoSendBehindText = 5
    }
}
