// Stand-in for the modeller's browser helpers: where a dropped or pasted object goes relative to
// the node it is dropped on.
namespace Autodesk.Catalyst.Freeway.PlugIns.Utils
{
    public static class BrowserUtil
    {
        public enum DropPointPosition
        {
            Below,
        }
    }
}
