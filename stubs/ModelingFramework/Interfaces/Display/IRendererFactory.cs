// Stand-in for the modelling framework: creates renderers for windows.
using System;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Interfaces.Display
{
    public interface IRendererFactory
    {
        IRenderer CreateRenderer(int iType, IWindow window);
        IntPtr GetUsedDeviceMemory();
        IntPtr GetUsedSystemMemory();
        void ShutDown();
        string ActiveSystemUID { get; }
    }
}
