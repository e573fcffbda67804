using Autodesk.Catalyst.Components.Display.Renderer;
using System;

namespace Autodesk.Catalyst.Components.Display.Shaders
{
    /// <summary>
    /// Provides an interface for creating Shader objects.
    /// </summary>
    public abstract class ShaderFactory
    {
        /// <summary>
        /// A unique identifier for this type of shader.
        /// </summary>
        internal abstract System.Guid UniqueIdentifier { get; }

        /// <summary>
        /// Create a shader instance.
        /// </summary>
        /// <param name="renderer">
        /// The renderer with which the shader will be used.
        /// </param>
        /// <returns>
        /// A shader instance
        /// </returns>
        protected abstract Shader OnCreate(Renderer.Renderer renderer);

        /// <summary>
        /// Constructor.
        /// </summary>
        internal ShaderFactory()
        { }

        /// <summary>
        /// Create an instance of a shader.
        /// </summary>
        /// <param name="renderer">
        /// The renderer with which the shader will be used.
        /// </param>
        /// <returns></returns>
        internal Shader Create(Renderer.Renderer renderer)
        {
            // Create is the internal entry point and passes straight to the derived OnCreate.
            return OnCreate(renderer);
        }
    }
}
