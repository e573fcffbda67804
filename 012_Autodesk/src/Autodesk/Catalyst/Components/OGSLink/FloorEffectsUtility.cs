namespace Autodesk.Catalyst.Components.OGSLink
{
    /// <summary>
    /// Helpers of the floor shadow and reflection effects.
    /// </summary>
    internal class FloorEffectsUtility
    {
        /// <summary>
        /// The axis and direction a floor plane faces (Module1.GetPlaneOrientation).
        /// </summary>
        internal enum PlaneOrientation
        {
            PositiveX,
            NegativeX,
            PositiveY,
            NegativeY,
            PositiveZ,
            NegativeZ
        }
    }
}
