namespace Autodesk.Catalyst.Components.Body.Graphics
{
    using Autodesk.Catalyst.Components.Display.Attributes;
    using Autodesk.Catalyst.Components.Display.Graph;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Display;
    using Autodesk.Catalyst.Components.Interfaces.Storage;

    using IDisplay = Autodesk.Catalyst.Components.Interfaces.Display;
    using Display = Autodesk.Catalyst.Components.Display;
    using Autodesk.Catalyst.Components.Body.Objects;

    /// <summary>
    /// This is a base class for DisplayNodeGraphicsFactory's that need
    /// scene graph coalescing support.
    /// </summary>
    public abstract class BaseGraphicsFactory : DisplayNodeGraphicsFactory
    {
        /// <summary>
        /// Abstract Base Class
        /// Sets up (does very little) as a DisplayNodeGraphicsFactory.
        /// </summary>
        public BaseGraphicsFactory()
        {
        }
    }
}
