/*
 * Supplies the edge-composite shader to the base shader factory: the factory reports a fixed Guid
 * as its identity and, when asked to create a shader, builds a Shader bound to the given renderer.
 * Only this assembly can construct the factory, because its constructor is internal.
 */
using System;

using Autodesk.Catalyst.Components.Interfaces.Display;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Components.Core.Win32;


using Core = Autodesk.Catalyst.Components.Core;

namespace Autodesk.Catalyst.Components.Display.Shaders.EdgeComposite
{
    #region Factory

    /// <summary>
    /// Factory for creating a created shader
    /// </summary>
    public class ShaderFactory : Autodesk.Catalyst.Components.Display.Shaders.ShaderFactory
    {
        /// <summary>
        /// Unique id for dealing with this shader.
        /// </summary>
        public static System.Guid kUniqueIdentifier = new System.Guid("{6800523A-7448-467a-AD75-631E6373C4C3}");
        internal override System.Guid UniqueIdentifier { get { return kUniqueIdentifier; } }
        protected override Autodesk.Catalyst.Components.Display.Shaders.Shader OnCreate(Renderer.Renderer renderer)
        {
            // This override builds a new Shader for each call and keeps no reference to it.
            return new Shader(renderer);
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        internal ShaderFactory()
        {
        }
    }
    #endregion // Factory
}
