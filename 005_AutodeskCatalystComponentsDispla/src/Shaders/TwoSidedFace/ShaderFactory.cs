/*
 * Factory for the two-sided face shader: it reports a fixed identifier and builds a new Shader for
 * the given renderer on each OnCreate call.
 */
using System;
namespace Autodesk.Catalyst.Components.Display.Shaders.TwoSidedFace
{
    /// <summary>
    /// ShaderFactory for the TwoSidedFace shader.
    /// </summary>
    public class ShaderFactory : Display.Shaders.ShaderFactory
    {
        /// <summary>
        /// A unique identifier.
        /// </summary>
        public static System.Guid kUniqueIdentifier = new System.Guid("1FF0B19C-676F-4f9b-951D-8187BA66BCFF");

        internal override System.Guid UniqueIdentifier
        {
            get { return kUniqueIdentifier; }
        }

        protected override Display.Shaders.Shader OnCreate(Renderer.Renderer renderer)
        {
            return new Shader(renderer);
        }

        /// <summary>
        /// The internal constructor keeps creation within this assembly.
        /// </summary>
        internal ShaderFactory()
        {
        }
    }
}
