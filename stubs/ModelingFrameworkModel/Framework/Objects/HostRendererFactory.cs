// Stand-in for the host's renderer: the factory the display plug-in hands renderer creation to; it hands out
// the host's plain display renderer. It registers no types of its own.
using System;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Types;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HostRendererFactory : RegisteredTypeFactory, IRendererFactory
    {
        public static readonly Guid kUniqueIdentifier = new Guid("5b0e6a4d-2f71-4c8e-9d3a-71c4e2b8f615");

        private readonly RegisteredTypes mRegisteredTypes = new RegisteredTypes();

        public override Guid UniqueIdentifier
        {
            get { return kUniqueIdentifier; }
        }

        public override RegisteredTypes RegisteredTypes
        {
            get { return mRegisteredTypes; }
        }

        public override object Create(RegisteredType registeredType, IRegisteredTypeActivationContext context)
        {
            return null;
        }

        public IRenderer CreateRenderer(int iType, IWindow window)
        {
            return new HostRenderer(window);
        }

        /// <summary>No device memory is used by a renderer that draws nothing.</summary>
        public IntPtr GetUsedDeviceMemory()
        {
            return IntPtr.Zero;
        }

        public IntPtr GetUsedSystemMemory()
        {
            return IntPtr.Zero;
        }

        public void ShutDown()
        {
        }

        public string ActiveSystemUID
        {
            get { return "HostRenderer"; }
        }
    }
}
