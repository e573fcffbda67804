using System;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Display.Shaders.FloorShadow
{
    /// <summary>
    /// Implementation of static factory singlton for shader.
    /// </summary>
    public class ShaderFactory : Shaders.ShaderFactory
    {
        #region Data Members
        /// <summary>
        /// Unique identifier
        /// </summary>
        public static Guid kUniqueIdentifier = new Guid("20C03035-C2EB-4230-82AF-F27D4A77EA32");
        #endregion

        #region Methods
        /// <summary>
        /// Cons/Des
        /// </summary>
        internal ShaderFactory()
            : base()
        { }

        /// <summary>
        /// Create a shader this factory produces.
        /// </summary>
        /// <param name="renderer">Renderer used to create a shader</param>
        /// <returns>Shader created this factory</returns>
        protected override Shaders.Shader OnCreate(Renderer.Renderer renderer)
        {
            // Each call builds a new shader bound to the given renderer; the factory itself holds
            // no shader state.
            return new Shader(renderer);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get the unique identifier for the shaders respresented by this factory.
        /// </summary>
        internal override Guid UniqueIdentifier
        {
            // The identifier is a public static field, so assigning it at run time changes the
            // identity this factory reports to the shader system.
            get { return kUniqueIdentifier; }
        }
        #endregion
    }
}
