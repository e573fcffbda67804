/*
 * Renderer kinds; Last and Initial are aliases of OGS, while Stereo = 2 is higher than Last.
 */
namespace Autodesk.Catalyst.Components.Display.PlugIn
{
    public enum RendererType
    {
        OGS = 1,
        Last = OGS,

        Initial = OGS,

        Stereo = 2
    }
}
