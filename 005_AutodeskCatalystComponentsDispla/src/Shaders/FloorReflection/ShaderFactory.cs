/*
 * Builds the floor reflection Shader for a given renderer and identifies itself with a fixed GUID
 * that shaders can compare against.
 */
using System;
namespace Autodesk.Catalyst.Components.Display.Shaders.FloorReflection
{
    public class ShaderFactory : Autodesk.Catalyst.Components.Display.Shaders.ShaderFactory
    {
        public static System.Guid kUniqueIdentifier = new System.Guid("7C2EDD66-0928-4544-B363-4D3F12F8CF29");

        internal override System.Guid UniqueIdentifier { get { return kUniqueIdentifier; } }

        /// <summary>
        /// Internal, so only this assembly can create the factory.
        /// </summary>
        internal ShaderFactory()
        {
        }

        protected override Autodesk.Catalyst.Components.Display.Shaders.Shader OnCreate(Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer)
        {
            return new Shader(renderer);
        }
    }
}
