// Stand-in for the ribbon library: turns toolbar items into cookies when a toolbar state is saved, and back when it is loaded.

namespace Autodesk.Windows.ToolBars
{
    public interface IPersistentObjectSource
    {
        object GetObjectFromCookie(string cookie);
        string GetCookieForObject(object obj);
    }
}
