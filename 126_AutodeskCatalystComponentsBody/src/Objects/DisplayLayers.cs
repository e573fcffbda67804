namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// The display layers of a body that an update request can name in its custom flags; the
    /// coalesced layer is the body's merged meshes and line lists, whose states
    /// BodyGraphicsFactory adjusts (CustomUpdateFlags.UpdateBodyStates).
    /// </summary>
    internal enum DisplayLayers : uint
    {
        COALESCED = Graphics.BodyGraphicsFactory.CustomUpdateFlags.UpdateBodyStates,
    }
}
