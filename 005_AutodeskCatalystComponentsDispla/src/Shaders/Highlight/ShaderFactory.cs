/*
 * Highlight-mode shader factory that reports a fixed GUID as its identity and, when OnCreate is
 * called, returns a new Shader built for the given renderer; its constructor is internal, so only
 * this assembly can create one.
 */
using System;


using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Display.Shaders.Highlight
{
    /// <summary>
	/// Shader factory class for the Highlight mode
    /// </summary>
	public class ShaderFactory : Autodesk.Catalyst.Components.Display.Shaders.ShaderFactory
    {
        /// <summary>
        /// UniqueIdentifier returns this field; since it is public and static, it can be read
        /// without a factory instance.
        /// </summary>
        public static Guid kUniqueIdentifier = new Guid("{2CD16235-CB96-4f01-A52B-5C8D52821740}");

        internal ShaderFactory()
        {
        }

        internal override Guid UniqueIdentifier { get { return kUniqueIdentifier; } }

        protected override Autodesk.Catalyst.Components.Display.Shaders.Shader OnCreate(Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer)
        {
            return new Shader(renderer);
        }
    }
}
