namespace Autodesk.Catalyst.Components.OGSLink.Renderer
{
    /// <summary>
    /// The link's renderer, which draws through the OGS graphics system of the lost native half and
    /// is not rebuilt (TypeFactory hands out the host's renderer). The native code keeps it in
    /// handles and calls back its device-lost hook.
    /// </summary>
    internal class Renderer
    {
        /// <summary>
        /// Called by the virtual device when it has been lost; pData is the renderer's handle. The
        /// device and everything on it are rebuilt by the native half.
        /// </summary>
        internal static unsafe void _HandleDeviceLost(void* pData, OGS.Devices.AVirtualDevice* pDevice)
        {
        }
    }
}
