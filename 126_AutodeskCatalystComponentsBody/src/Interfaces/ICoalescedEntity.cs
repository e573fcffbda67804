namespace Autodesk.Catalyst.Components.Body.Interfaces
{
    /// <summary>
    /// Marks the entities a body builds by merging (coalescing) others for rendering, as opposed to
    /// the entities of the model itself.
    /// </summary>
    public interface ICoalescedEntity
    {
    }
}
