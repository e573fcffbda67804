namespace Autodesk.Catalyst.Components.Display.Scene.Resolve
{
    /// <summary>
    /// A renderer's cache for one node of the resolve tree; the tree node only keeps it.
    /// </summary>
    public interface ITreeNodeCache
    {
    }
}
