using Autodesk.Catalyst.Components.Display.Attributes;

namespace Autodesk.Catalyst.Components.Display.Analyses
{
    /// <summary>
    /// How an analysis request is run. A tethered request is run with the render of the default
    /// depth layer, so its value is that layer.
    /// </summary>
    internal enum RequestType : byte
    {
        Tethered = DepthLayerAttribute.Layers.Default
    }
}
