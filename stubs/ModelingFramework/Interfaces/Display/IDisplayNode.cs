// Stand-in for the modelling framework: a display node of the scene.
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IDisplayNode
    {
        /// <summary>The scene node built for this object, kept by its graphics factory.</summary>
        IStorageObject GraphicsCache { get; set; }

        /// <summary>The factory that builds the scene nodes of this object.</summary>
        IDisplayNodeGraphicsFactory GraphicsFactory { get; }
    }
}
