using System;

namespace Autodesk.Catalyst.Components.Display.Shaders.Toon
{
    /// <summary>
    /// The toon shader factory is used to create toon shaders for a renderer.
    /// </summary>
    public class ShaderFactory : Autodesk.Catalyst.Components.Display.Shaders.ShaderFactory
    {
        #region Public Constructors/Destructors

        // Needed so that the ShaderFactories.cs code can safely create this object, since as we
        // define this to be internal in the class file it can't actually be called from within
        // another assembly using new.
        internal ShaderFactory() : base() { }

        #endregion

        #region Public Virtual Functions
        internal override Guid UniqueIdentifier { get { return kUniqueIdentifier; } }
        #endregion

        protected override Autodesk.Catalyst.Components.Display.Shaders.Shader OnCreate(Autodesk.Catalyst.Components.Display.Renderer.Renderer renderer)
        {
            // A new shader is built for each renderer that asks; nothing is shared between
            // renderers.
            return new Autodesk.Catalyst.Components.Display.Shaders.Toon.Shader(renderer);
        }

        /// <summary>
        /// This GUID keys the toon factory in ShaderFactories and is what ShaderAttribute.ShaderId
        /// must match to select this shader.
        /// </summary>
        public static Guid kUniqueIdentifier = new Guid("{E3CD66B7-7A8C-4dce-B62A-06F6BA34EDCA}");
    }
}
