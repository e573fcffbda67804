/*
 * Creates the zebra-effect Shader. The fixed GUID identifies this factory, and each OnCreate call
 * builds a new Shader for the given renderer. The internal constructor keeps creation inside this
 * assembly.
 */
using Autodesk.Catalyst.Components.Display.Renderer;
using System;

namespace Autodesk.Catalyst.Components.Display.Shaders.ZebraEffect
{
    public class ShaderFactory : Shaders.ShaderFactory
    {
        public static Guid kUniqueIdentifier = new Guid("21E54831-F14F-493C-9DA1-6F1A26CEFF85");

        internal override Guid UniqueIdentifier
        {
            get { return kUniqueIdentifier; }
        }

        protected override Shaders.Shader OnCreate(Renderer.Renderer renderer)
        {
            return new Shader(renderer);
        }

        internal ShaderFactory() { }
    }
}
