/*
 * Creates hidden-lines Shader instances for a given renderer and identifies itself with the static
 * kUniqueIdentifier GUID. The internal constructor keeps creation of the factory inside this
 * assembly.
 */
using System;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Display.Shaders.HiddenLines
{
    public class ShaderFactory : Shaders.ShaderFactory
    {
        internal override Guid UniqueIdentifier
        {
            get
            {
                return kUniqueIdentifier;
            }
        }

        protected override Shaders.Shader OnCreate(Renderer.Renderer renderer)
        {
            return new Shader(renderer);
        }

        internal ShaderFactory() {}

        public static Guid kUniqueIdentifier = new Guid("BA16958C-9669-497B-A33A-600F7F7105C9");
    }
}
