/*
 * Factory registered under a fixed identifier that creates the ambient-occlusion Shader for a
 * given renderer. Its internal constructor limits construction to this assembly.
 */
using System;
using sha = Autodesk.Catalyst.Components.Display.Shaders;

namespace Autodesk.Catalyst.Components.Display.Shaders.AmbientOcclusion
{
    public class ShaderFactory : sha.ShaderFactory
    {
        public static Guid kUniqueIdentifier = new Guid("369C7B49-880B-4C92-B5F5-1AB5DDBC8F9C");

        internal ShaderFactory()
        {
        }
        
        #region ShaderFactory Overrides

        internal override Guid UniqueIdentifier
        {
            get { return kUniqueIdentifier; }
        }

        /// <summary>
        /// Each call builds a new Shader bound to the renderer passed in.
        /// </summary>
        protected override sha.Shader OnCreate(Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer)
        {
            return (new Shader(renderer));
        }

        #endregion
    }

}
