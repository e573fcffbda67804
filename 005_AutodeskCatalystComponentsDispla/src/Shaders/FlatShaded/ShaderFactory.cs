/*
 * Factory for the flat-shaded shader that supplies only its fixed identifier. It does not override
 * OnCreate, so creation is left to the base ShaderFactory.
 */
using System;
using dis = Autodesk.Catalyst.Components.Display.Renderer;
using sha = Autodesk.Catalyst.Components.Display.Shaders;

namespace Autodesk.Catalyst.Components.Display.Shaders.FlatShaded
{
    public class ShaderFactory : sha.ShaderFactory
    {
        public static Guid kUniqueIdentifier = new Guid("{74981E02-25AE-4f1e-BC23-DE5B1BFFAA24}");

        internal override Guid UniqueIdentifier
        {
            get { return kUniqueIdentifier; }
        }

        internal ShaderFactory()
        {
        }
    }

}
