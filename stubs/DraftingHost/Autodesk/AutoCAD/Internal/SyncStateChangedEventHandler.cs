// Stand-in for the drafting host's settings sync state event handler.
namespace Autodesk.AutoCAD.Internal
{
    public delegate void SyncStateChangedEventHandler();
}
